/*
 * Checks AppMain through the same command-and-dump loop as the bus tests: boot the simulated phone
 * with or without a GPS fix or network, run commands, then match lines of the dumped screen. Some
 * tests also read the simulation directly: the BaiduMap in the first SupportMapFragment for marker
 * titles, the current activity's intent extras, and the device's registered location updates.
 * Board pictures come from the stub server, whose ReturnFilePath builds picture URLs under
 * /boards/.
 */
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Host;
using Com.Baidu.Mapapi.Map;
using Xunit;
using static Phone.Phone;

namespace ChangningTraffic.Tests
{
    /// <summary>Main screen (AppMain): jobs M1–M9.</summary>
    [Collection("phone")]
    public class MainScreenTests
    {
        /// <summary>
        /// These are the toast texts for a missing GPS service and a missing network, matched after
        /// the "toast: " prefix.
        /// </summary>
        const string GpsOff = "抱歉，手机未开启GPS位置服务功能，请先开启！";
        const string NetOff = "加载失败,请开启wifi功能！";

        /// <summary>The function buttons by index (AppMain.btnClink) and the screen each opens (M8).</summary>
        static readonly (string button, string screen)[] Buttons =
        {
            ("btnBusLinear", "HomeScreen"), ("btnBikeShare_Linear", "BusTabs"), ("btnParkingExpense_Linear", "ParkingRent"),
            ("btnReportPanel_Linear", "BikeSpotMap"), ("btnFeedback_Linear", "FeedBack"),
        };

        /// <summary>
        /// This is the map in AppMain's fragment. TapMarker relies on its marker indexes being the
        /// numbers that the marker command accepts.
        /// </summary>
        static BaiduMap Map() => Device.Fragments().OfType<SupportMapFragment>().First().BaiduMap;

        /// <summary>Taps the marker with that title (marker indexes shift with the stops found).</summary>
        static string TapMarker(string title) => Run("marker " + Map().Markers.ToList().FindIndex(m => m.Title == title));

        [Fact]
        public void M1_StartShowsTitleMapAndTrafficEvents()
        {
            // With no fix, the map stays on its starting centre at zoom 13 with traffic off. Each
            // traffic event becomes an lkxq marker whose title joins the event's lines with
            // newlines.
            string screen = Boot("gps off");

            Assert.Contains("== AppMain 长宁交通信息平台", screen);
            Assert.Contains("map centre 31.216266,121.394874 zoom 13 traffic off", screen);
            Assert.Contains("marker 0 lkxq \"天山路娄山关路口至遵义路口段道路施工 \\n占道\\n2026年12月10日 08时00分\\n2026年12月20日 18时00分\\n详情：天山路由东向西方向封闭一根机动车道，\\n请过往车辆减速慢行，注意绕行。\\n\"", screen);
            Assert.Contains("marker 2 lkxq", screen);
            // the manifest's one launcher: no adapter is registered as one
            Assert.Single(typeof(RALVENEX.Baidumapsdk.demo.AppMain).Assembly.GetTypes(), t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        }

        [Fact]
        public void M1_NetworkOffGivesToastAndNoEvents()
        {
            // With the network off, loading shows a toast and draws no event marker; the spaces
            // around lkxq limit the match to a marker's icon field.
            string screen = Boot("net off");

            Assert.Contains("toast: 加载失败,请开启wifi功能！", screen);
            Assert.DoesNotContain(" lkxq ", screen);
        }

        [Fact]
        public void M2_StopsWithin300mOfTheFixAndMapOnIt()
        {
            // The default boot fix centres the map at zoom 16 and adds one bus40 marker for each
            // stop within 300 m. Each title gives the stop's name and its lines joined by
            // semicolons.
            string screen = Boot();

            Assert.Contains("map centre 31.216,121.395 zoom 16", screen);
            Assert.Contains("bus40 \"名称：天山路哈密路 \\n地址：71路;88路\"", screen);
            Assert.Contains("bus40 \"名称：仙霞路古北路 \\n地址：88路\"", screen);
            Assert.Contains("bus40 \"名称：仙霞西路 \\n地址：71路\"", screen);
            Assert.DoesNotContain("天山西路", screen); // a stop of 71路 some 650 m away
        }

        [Fact]
        public void M2_NoFixOrNoStopNearbyToastsAndLeavesTheMap()
        {
            string noFix = Boot("gps off");
            Assert.Contains("toast: " + GpsOff, noFix);
            Assert.DoesNotContain("bus40", noFix);

            // A fix far from every stop shows 未找到结果 and leaves the map at its starting zoom of 13.
            string farAway = Boot("gps 31.30 121.50");
            Assert.Contains("toast: 未找到结果", farAway);
            Assert.DoesNotContain("bus40", farAway);
            Assert.Contains("zoom 13", farAway);
        }

        [Fact]
        public void M3_TrafficButtonTogglesTrafficLayer()
        {
            Boot();

            string on = Run("tap btnTrafficButton");
            Assert.Contains("traffic on", on);
            Assert.Contains("btnTrafficButton Button \"路况\" bg=jkyx_s", on);

            string off = Run("tap btnTrafficButton");
            Assert.Contains("traffic off", off);
            // The trailing newline keeps bg=jkyx_ from also matching the on state's bg=jkyx_s.
            Assert.Contains("btnTrafficButton Button \"路况\" bg=jkyx_\n", off);
        }

        [Fact]
        public void M4_RealRoadButtonShowsBoardsThenRedrawsEvents()
        {
            Boot();

            // The real-road button marks ivCurpostion as selected, recentres the map at zoom 15
            // and draws one marker per board, titled with $ and the board's code.
            string boards = Run("tap btnRealRoadLinear");
            Assert.Contains("ivCurpostion ImageView bg=dq_s", boards);
            Assert.Contains("map centre 31.2172,121.3958 zoom 15", boards);
            foreach (string code in new[] { "CN001", "CN002", "CN003" })
                Assert.Contains("\"$" + code + "\"", boards);

            // A second tap clears the board and stop markers and redraws the events, so marker 2
            // is an event again. The newline after dq works as in M3.
            string again = Run("tap btnRealRoadLinear");
            Assert.Contains("ivCurpostion ImageView bg=dq\n", again);
            Assert.DoesNotContain("$CN", again);
            Assert.DoesNotContain("bus40", again);
            Assert.Contains("marker 2 lkxq", again);
        }

        [Fact]
        public void M5_BoardMarkerShowsItsPictureAndTapCloses()
        {
            Boot();
            Run("tap btnRealRoadLinear");

            // $CN001 has a picture: its URL from ReturnFilePath is fetched and shown as a 64x40
            // bitmap in an AlertDialog.
            string picture = TapMarker("$CN001");
            Assert.Contains("-- dialog AlertDialog", picture);
            Assert.Contains("popupimage ImageView bg=bitmap 64x40", picture); // the PNG fetched from the server
            Assert.DoesNotContain("toast", picture);

            // Tapping the picture dismisses the dialog.
            Assert.DoesNotContain("-- dialog", Run("tap popupimage"));
        }

        [Fact]
        public void M5_BoardWithoutPictureShowsInfoWindow()
        {
            Boot();
            Run("tap btnRealRoadLinear");

            // $CN003 gets no picture, so the marker falls back to an info window with the failure
            // text and no dialog. Tapping the window closes it.
            string screen = TapMarker("$CN003");
            Assert.Contains("info window: 图片未加载成功！", screen);
            Assert.DoesNotContain("-- dialog", screen);
            Assert.DoesNotContain("info window", Run("info"));
        }

        [Fact]
        public void M6_EventAndStopMarkersShowTitleInInfoWindowAndTapHides()
        {
            Boot();
            string stop = "名称：天山路哈密路 \n地址：71路;88路";
            // Marker 1's title is read from the map, so the event text does not have to be
            // repeated here.
            string @event = Map().Markers[1].Title;

            foreach (string title in new[] { @event, stop })
            {
                // The dump prints newlines in titles as \n escapes, hence the Replace. The
                // trailing newline shows the window carries the whole title.
                Assert.Contains("info window: " + title.Replace("\n", "\\n") + "\n", TapMarker(title));
                Assert.DoesNotContain("info window", Run("info"));
            }
        }

        [Fact]
        public void M7_MenuItemsToastTheirTitles()
        {
            Boot();

            // The options menu has three items, and each one only shows its own title in a toast.
            Assert.Contains("menu: 1 返回, 2 关于我们, 3 联系电话", Run("menu"));
            Assert.Contains("toast: 返回", Run("menu 1"));
            Assert.Contains("toast: 关于我们", Run("menu 2"));
            Assert.Contains("toast: 联系电话", Run("menu 3"));
        }

        [Fact]
        public void M8_FunctionButtonsOpenTheirScreensWithTheFix()
        {
            // Each button gets a fresh boot, because opening its screen leaves AppMain. The new
            // activity's intent carries the fix as the strings 31.216 and 121.395.
            foreach (var (button, screen) in Buttons)
            {
                Boot();
                Assert.StartsWith("== " + screen, Run("tap " + button));
                Assert.Equal("31.216", Device.Current.Intent.GetStringExtra("lat"));
                Assert.Equal("121.395", Device.Current.Intent.GetStringExtra("lng"));
            }
        }

        [Fact]
        public void M8_GpsOffOrNetworkOffButtonsOnlyToast()
        {
            // With no fix, the first three buttons stay on AppMain and show the GPS toast.
            Boot("gps off");
            foreach (var (button, _) in Buttons.Take(3))
            {
                string screen = Run("tap " + button);
                Assert.StartsWith("== AppMain", screen);
                Assert.Contains("toast: " + GpsOff, screen);
            }
            // 4 and 5 need no fix: they open without one
            foreach (var (button, screen) in Buttons.Skip(3))
            {
                Assert.StartsWith("== " + screen, Run("tap " + button));
                Run("back");
            }

            // With the network off, every function button, the real-road button and the traffic
            // button only show the network toast: no boards are drawn and traffic stays off.
            Boot("net off");
            foreach (string button in Buttons.Select(b => b.button).Append("btnRealRoadLinear").Append("btnTrafficButton"))
            {
                string screen = Run("tap " + button);
                Assert.StartsWith("== AppMain", screen);
                Assert.Contains("toast: " + NetOff, screen);
                Assert.DoesNotContain("$CN", screen);
                Assert.Contains("traffic off", screen);
            }
        }

        [Fact]
        public void M9_NetworkErrorBroadcastShowsRedTextAndBackClosesCleanly()
        {
            // The network-error broadcast sets the red 网络出错 text.
            string screen = Boot("net off");
            Assert.Contains("textView1 TextView \"网络出错\" color=Red", screen);

            // Pressing back on AppMain finishes it and leaves no activity.
            string closed = Run("back");
            Assert.DoesNotContain("crash", closed); // OnDestroy unregisters the receiver and dismisses the loading dialog
            Assert.StartsWith("== (no activity)", closed);
            Assert.Empty(Device.LocationUpdates); // and removes its location updates
        }
    }
}
