/*
 * These tests drive the app through the Phone helpers. Each test calls Boot, sends text commands
 * with Run, and checks the screen text that comes back. Where a value never shows in that text,
 * the test reaches into the live objects instead: the map fragment, LocationUtil's private client
 * through reflection, and an adapter. All tests sit in the "phone" collection, so they share one
 * ServerFixture and run one after another. A test that changes a static setting restores it in a
 * finally block.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Android.App;
using Android.Host;
using Android.Widget;
using Com.Baidu.Location;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Utils;
using Newtonsoft.Json;
using RALVENEX.Baidumapsdk.demo;
using RALVENEX.Baidumapsdk.demo.BusInfoService;
using RALVENEX.Baidumapsdk.demo.Sources;
using RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox;
using RALVENEX.Baidumapsdk.demo.WebReference;
using Xunit;
using static Phone.Phone;

namespace ChangningTraffic.Tests
{
    /// <summary>Other screens and calls: jobs O1–O6.</summary>
    [Collection("phone")]
    public class OtherTests
    {
        /// <summary>
        /// The title text as the screen prints it. "\\n" is a literal backslash followed by n, not
        /// a line break, and the info window repeats the same text.
        /// </summary>
        const string Lousanguan = "名称：娄山关路站 \\n地址：娄山关路地铁站2号口 \\n库存：18辆";

        [Fact]
        public void O1_BikeSpotsAsMarkersAndMarkerTapShowsInfoWindow()
        {
            Boot();
            string screen = Run("tap btnReportPanel_Linear");
            Assert.Contains("== BikeSpotMap 公共自行车", screen);
            Assert.Contains("marker 0 bussation \"名称：天山路哈密路站 \\n地址：天山路哈密路口东南角 \\n库存：12辆\"", screen);
            Assert.Contains("marker 3 bussation \"" + Lousanguan + "\"", screen);

            // Tapping a marker does two things: it re-centres the map on that spot at zoom 16 and
            // opens an info window carrying the marker's title.
            screen = Run("marker 3");
            Assert.Contains("map centre 31.2198,121.4012 zoom 16", screen);
            Assert.Contains("info window: " + Lousanguan, screen);
        }

        [Fact]
        public void M4_P1_P5_O1_ServiceUnreachableGivesToastsNotCrashes()
        {
            Boot();
            string saved = Constant.ServiceBaseAddress;
            // Port 0 lets the OS pick a free port. Stopping the listener straight after leaves
            // that port closed, so every service call is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0); // a port of this machine that nothing serves
            listener.Start();
            Constant.ServiceBaseAddress = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            try
            {
                // each button, and the search button of the screen it opens
                var buttons = new[] { ("btnBusLinear", "do_search"), ("btnParkingExpense_Linear", "btnSearch"), ("btnReportPanel_Linear", null), ("btnRealRoadLinear", null) };
                foreach (var (button, search) in buttons)
                {
                    string screen = Run("tap " + button);
                    Assert.DoesNotContain("crash:", screen);
                    Assert.Contains("toast: 请检查网络是否开启！", screen);
                    if (search != null)
                        Assert.Contains("toast: 请检查网络是否开启！", Run("tap " + search));
                    // A screen that still starts with "== AppMain" means the tap did not navigate.
                    // Sending back then would leave the main screen the next button needs.
                    if (!screen.StartsWith("== AppMain"))
                        Run("back");
                }
            }
            finally
            {
                // Restoring the address lets later tests in the shared collection reach the
                // ServerFixture server again.
                Constant.ServiceBaseAddress = saved;
            }
        }

        [Fact]
        public void O1_InfoWindowTapHidesItAndBackButtonCloses()
        {
            Boot();
            Run("tap btnReportPanel_Linear");
            // The marker tap opens the info window first, so the following "info" command has a
            // window to tap and hide.
            Run("marker 0");
            Assert.DoesNotContain("info window:", Run("info"));
            Assert.Contains("== AppMain", Run("tap imgback"));
        }

        [Fact]
        public void O2_FeedBackSubmitClearsFieldsAndThanks()
        {
            Boot();
            Assert.Contains("== FeedBack", Run("tap btnFeedback_Linear"));
            Run("type feedback0 张三");
            Run("type feedback1 13800000000");
            Run("type feedback2 天山路站牌损坏");
            string screen = Run("tap feedback3");
            // One submit empties all three fields and shows the thanks toast.
            Assert.Contains("feedback0 EditText \"\"", screen);
            Assert.Contains("feedback1 EditText \"\"", screen);
            Assert.Contains("feedback2 EditText \"\"", screen);
            Assert.Contains("toast: 感谢您的留言", screen);

            // empty fields: the app does not check them, it thanks again
            Assert.Contains("toast: 感谢您的留言", Run("tap feedback3"));
            Assert.Contains("== AppMain", Run("tap imgviewback"));
        }

        [Fact]
        public void O3_MapTrafficOnCentreZoomAndLimits()
        {
            Boot();
            string screen = Run("start Map");
            Assert.Contains("== Map 实时路况", screen);
            Assert.Contains("map centre 31.227383,121.433609 zoom 10 traffic on", screen);
            // The zoom limits never appear in the screen text, so they are read from the single
            // map fragment on screen.
            BaiduMap map = Device.Fragments().OfType<SupportMapFragment>().Single().BaiduMap;
            Assert.Equal(7f, map.MinZoomLevel);
            Assert.Equal(12f, map.MaxZoomLevel);
            Assert.Contains("== AppMain", Run("tap back_btn"));
        }

        [Fact]
        public void O4_MyScheduleShowsItsText()
        {
            Boot();
            Assert.Contains("TextView \"This is the My Schedule tab\"", Run("start MyScheduleActivity"));
        }

        [Fact]
        public void O5_LocationUtilHoldsFixStopsAndRestarts()
        {
            Boot();
            LocationUtil util = LocationUtil.getInstance(Device.Current);
            // The client field is private, so reflection is the only way to read IsStarted.
            var client = (LocationClient)typeof(LocationUtil).GetField("mLocationClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(util);
            Assert.True(client.IsStarted);
            // RunQueue delivers the pending location callback, so the first fix held is the
            // device's default position.
            Device.RunQueue();
            AssertHolds(util, Device.DefaultLatitude, Device.DefaultLongitude);

            util.stopMonitor();
            Assert.False(client.IsStarted);
            // While the client is stopped, this new fix is not taken in, and the held location
            // stays at the default.
            Run("gps 31.2198 121.4012");
            Device.RunQueue();
            AssertHolds(util, Device.DefaultLatitude, Device.DefaultLongitude);

            util.startMonitor();
            Assert.True(client.IsStarted);
            // After the restart, the queued fix at 31.2198, 121.4012 is taken in.
            Device.RunQueue();
            AssertHolds(util, 31.2198, 121.4012);
        }

        // The location client asks for bd09ll: the fix is held in BD-09.
        static void AssertHolds(LocationUtil util, double lat, double lng)
        {
            // The expected point is given as raw GPS and converted to BD-09 here. The check then
            // compares the held fix to 9 decimal places.
            LatLng bd = new CoordinateConverter().From(CoordinateConverter.CoordType.Gps).Coord(new LatLng(lat, lng)).Convert();
            Assert.Equal(bd.Latitude, util.getBaseLocation().latitude, 9);
            Assert.Equal(bd.Longitude, util.getBaseLocation().longitude, 9);
        }

        [Fact]
        public void O6_BoardPicturesImageGridAndQueryTest()
        {
            Boot();
            Activity activity = Device.Current;

            // the pictures' list as AppMain.getftpPath reads it from CNService, handed to the page's script as JSON
            var imgs = JsonConvert.DeserializeObject<ftpImgs>(new CNService().ReturnFilePath(string.Empty));
            // ReturnFilePath's JSON becomes ftpImgs. getImgsPath turns it back into JSON, which
            // the test reads as data[] to see what the page script receives.
            var list = JsonConvert.DeserializeObject<data[]>(new MyJsInterface(activity, imgs).getImgsPath());
            Assert.Equal(new[] { "CN001", "CN002" }, list.Select(d => d.Address));
            // Each path is built on ServiceBaseAddress, which ServerFixture points at its local
            // server.
            Assert.All(list, d => Assert.StartsWith(Constant.ServiceBaseAddress + "boards/", d.path));

            var adapter = new GridViewAdapter(activity, new[] { Resource.Drawable.bussation, Resource.Drawable.lkxq });
            Assert.Equal(2, adapter.Count);
            // With no view to reuse, the adapter makes a new ImageView sized 135 by 85.
            var view = Assert.IsType<ImageView>(adapter.GetView(0, null, null));
            Assert.Equal(135, view.LayoutParameters.Width);
            Assert.Equal(85, view.LayoutParameters.Height);
            Assert.Same(view, adapter.GetView(1, view, null)); // a recycled view gets the next image
            // Showing the reused view in a dialog puts it on screen, so the check can see that it
            // now holds the second drawable, lkxq.
            new AlertDialog.Builder(activity).SetView(view).Show();
            Assert.Contains("ImageView src=lkxq", Device.Screen());

            // queryTest's reply includes the count of public bike spots.
            Assert.Contains("4个公共自行车点", new CNAppService().queryTest());
        }
    }
}
