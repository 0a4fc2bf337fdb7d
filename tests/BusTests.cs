/*
 * Drives the bus screens through the phone simulation and matches lines of the printed screen dump
 * word for word. Each test boots the phone with Boot, then sends taps, typed text, marker taps and
 * GPS settings through Run, which returns the screen after that command. Line details and
 * real-time arrivals come from CNServiceImpl, which reads buslines.json, so the station names,
 * times and distances here depend on that data. Tests in one xUnit collection do not run in
 * parallel, and these tests also share the static Android.Host.Device.
 */
using Xunit;
using static Phone.Phone;

namespace ChangningTraffic.Tests
{
    /// <summary>Bus screens: jobs B1–B5 (BusTabs, BusInfo/BusInfoDetail, real-time arrival, NearBySearchMap, NearbyBusPois).</summary>
    [Collection("phone")]
    public class BusTests
    {
        /// <summary>Main screen → BusTabs (公交查询) → 71路 searched: the line's detail screen.</summary>
        static string Line71()
        {
            // The search types 71 rather than 71路 and still finds the line, because the server's
            // FindLine strips a trailing 路 from the query and from each line name before comparing
            // them.
            Boot();
            Run("tap btnBikeShare_Linear");
            Run("type edtview 71");
            return Run("tap btnSerchbusinfo");
        }

        [Fact]
        public void B1_TabsSwitchTextColoursAndBackCloses()
        {
            // btnBikeShare_Linear is the main-screen button that opens BusTabs; the first tab,
            // BusInfo, opens selected.
            Boot();
            string screen = Run("tap btnBikeShare_Linear");
            Assert.Contains("== BusTabs", screen);
            // Each tab button shows as one dump line with its selected flag, background and text
            // colour: the selected tab has White text and the other Black.
            Assert.Contains("Button \"公交到站查询\" [selected] bg=searchbaus color=White", screen);
            Assert.Contains("Button \"周边公交查询\" bg=bus1 color=Black", screen);
            Assert.Contains("-- tab activity BusInfo", screen);

            screen = Run("tap 周边公交查询");
            Assert.Contains("Button \"公交到站查询\" bg=searchbaus color=Black", screen);
            Assert.Contains("Button \"周边公交查询\" [selected] bg=bus1 color=White", screen);
            Assert.Contains("-- tab activity NearBySearchMap", screen);

            screen = Run("tap 公交到站查询");
            Assert.Contains("Button \"公交到站查询\" [selected] bg=searchbaus color=White", screen);
            Assert.Contains("Button \"周边公交查询\" bg=bus1 color=Black", screen);

            // The tabs' back image closes them and returns to AppMain.
            Assert.Contains("== AppMain", Run("tap imgviewback"));
        }

        [Fact]
        public void B2_LineShowsTimesAndStationsAndChangeReversesThem()
        {
            // The first station 天山西路 and the last station 中山公园 fill direction and time. busTime
            // holds the first and last times at both ends, and the station rows are numbered from
            // 1.
            string screen = Line71();
            Assert.Contains("== BusInfoDetail 公交线路查询", screen);
            Assert.Contains("direction1 TextView \"71路\"", screen);
            Assert.Contains("direction TextView \"天山西路\"", screen);
            Assert.Contains("time TextView \"中山公园\"", screen);
            Assert.Contains("busTime TextView \"起始站: 首:05:30-末:22:30终点站: 首:06:00-末:23:00\\n\"", screen);
            Assert.Contains("tvTop1 TextView \"1.天山西路\"", screen);
            Assert.Contains("tvTop1 TextView \"6.中山公园\"", screen);

            // btnChange swaps the two ends and their times and reverses the list, so station 6
            // becomes station 1.
            screen = Run("tap btnChange");
            Assert.Contains("direction TextView \"中山公园\"", screen);
            Assert.Contains("time TextView \"天山西路\"", screen);
            // The exact text is checked, including the two spaces before 终点站 that a toggle adds
            // and the first display lacks.
            Assert.Contains("busTime TextView \"起始站: 首:06:00-末:23:00  终点站: 首:05:30-末:22:30\\n\"", screen);
            Assert.Contains("tvTop1 TextView \"1.中山公园\"", screen);
            Assert.Contains("tvTop1 TextView \"6.天山西路\"", screen);

            // again: stations and times back the first way round
            screen = Run("tap btnChange");
            Assert.Contains("direction TextView \"天山西路\"", screen);
            Assert.Contains("busTime TextView \"起始站: 首:05:30-末:22:30  终点站: 首:06:00-末:23:00\\n\"", screen);
            Assert.Contains("tvTop1 TextView \"1.天山西路\"", screen);
        }

        [Fact]
        public void B2_EmptyBlankOrUnknownNumberGivesToast()
        {
            // Searching with the box empty shows a toast and stays on BusTabs without opening the
            // detail screen.
            Boot();
            Run("tap btnBikeShare_Linear");
            string screen = Run("tap btnSerchbusinfo");
            Assert.Contains("toast: 请输入公交车次！", screen);
            Assert.Contains("== BusTabs", screen);

            // spaces only: trimmed to nothing, same toast, no search
            Android.Host.Device.Type(Android.Host.Device.Find("edtview"), "   ");
            screen = Run("tap btnSerchbusinfo");
            Assert.Contains("toast: 请输入公交车次！", screen);
            Assert.Contains("== BusTabs", screen);

            // 999 matches no line, so the server answers an empty linedetail. The detail screen
            // still opens, but it shows only the toast and no station rows.
            Run("type edtview 999");
            screen = Run("tap btnSerchbusinfo");
            Assert.Contains("== BusInfoDetail", screen);
            Assert.Contains("toast: 抱歉，未找到结果", screen);
            Assert.DoesNotContain("tvTop1", screen);
        }

        [Fact]
        public void B3_StationTapShowsNextVehicleAndTapsToggleIt()
        {
            Line71();
            // The station tap asks the server for the next direction-0 vehicle. CNServiceImpl
            // picks the vehicle furthest along that is at most 1 m past stop 3 and counts 2
            // stations between it and the stop. It gives 816 m, which at 18 km/h (5 m/s) is
            // round(816 / 5) = 163 s, shown as 2 minutes.
            string screen = Run("tap 3.天山路哈密路");
            Assert.Contains("imgbus ImageView bg=bus_up", screen);
            // The trailing newline ends the dump line right after the text, so this check also
            // shows the text is not marked [invisible].
            Assert.Contains("bushistoryitemtime TextView \"沪D-71001还有2站 距离816米 2分钟\"\n", screen);

            // A second tap on the same station turns the arrow to bus_down and hides the text
            // without clearing it; a third tap shows it again.
            screen = Run("tap 3.天山路哈密路");
            Assert.Contains("imgbus ImageView bg=bus_down", screen);
            Assert.Contains("\"沪D-71001还有2站 距离816米 2分钟\" [invisible]", screen);

            screen = Run("tap 3.天山路哈密路");
            Assert.Contains("imgbus ImageView bg=bus_up", screen);
            Assert.Contains("\"沪D-71001还有2站 距离816米 2分钟\"\n", screen);

            // the line's only up vehicle has already left the first station
            Assert.Contains("bushistoryitemtime TextView \"信息未知\"\n", Run("tap 1.天山西路"));
        }

        [Fact]
        public void B4_StopMarkerShowsItsLinesAndALineOpensItsDetail()
        {
            Boot();
            Run("tap btnBikeShare_Linear");
            string screen = Run("tap 周边公交查询");
            // GPS fix 31.2160,121.3950 converted to BD-09; stops within 300 m of it
            Assert.Contains("map centre 31.221746,121.401581 zoom 16", screen);
            // Marker 0 is the current position and the stops start at marker 1. Since there is no
            // marker 4, the default 300 m radius finds three stops.
            Assert.Contains("marker 0 bikeicon \"当前位置\"", screen);
            Assert.Contains("marker 1 locationxyz \"遵义路天山路|88路\"", screen);
            Assert.Contains("marker 3 locationxyz \"天山路娄山关路|71路\"", screen);
            Assert.DoesNotContain("marker 4", screen);
            // The bus-detail panel stays hidden until a stop marker is tapped.
            Assert.Contains("tbBusdetail LinearLayout [invisible]", screen);

            // Tapping a stop marker opens its info window and fills the panel with the stop's name
            // and one row for each line.
            screen = Run("marker 1");
            Assert.Contains("info window: 遵义路天山路", screen);
            Assert.Contains("tvBusName TextView \"遵义路天山路\"", screen);
            Assert.Contains("TextView \"88路", screen);
            Assert.DoesNotContain("tbBusdetail LinearLayout [invisible]", screen);

            // A line row in the panel opens BusInfoDetail for that line, here 88路 with five
            // stations.
            screen = Run("tap 88路");
            Assert.Contains("== BusInfoDetail 公交线路查询", screen);
            Assert.Contains("direction1 TextView \"88路\"", screen);
            Assert.Contains("tvTop1 TextView \"1.虹桥路古北路\"", screen);
            Assert.Contains("tvTop1 TextView \"5.长宁路\"", screen);

            // closing the tabs removes the nearby map's location updates: AppMain's own stay
            Run("back");
            Run("tap imgviewback");
            Assert.Single(Android.Host.Device.LocationUpdates);
        }

        [Fact]
        public void B4_RadiusFromLabelCurrentPositionAndInfoWindowTapHidesBoth()
        {
            Boot();
            Run("tap btnBikeShare_Linear");
            Run("tap 周边公交查询");
            Assert.DoesNotContain("info window:", Run("marker 0")); // 当前位置: no window, no panel

            // Each radius button shows its radius in a toast and redraws the stops within it. At
            // 500 m marker 3 still exists, but 长宁路 is still outside the radius.
            string screen = Run("tap rdo500");
            Assert.Contains("toast: 500米", screen);
            Assert.Contains("marker 3 ", screen);
            Assert.DoesNotContain("长宁路", screen); // 660 m away

            // At 3000 m 长宁路 appears, and a marker 10 shows there are at least eleven markers, the
            // current position plus stops.
            screen = Run("tap rdo3000");
            Assert.Contains("toast: 3000米", screen);
            Assert.Contains("locationxyz \"长宁路|88路\"", screen);
            Assert.Contains("marker 10 ", screen);

            screen = Run("marker 5"); // a stop of two lines: both listed
            Assert.Contains("info window: 天山路哈密路", screen);
            Assert.Contains("TextView \"71路", screen);
            Assert.Contains("TextView \"88路", screen);

            // The info command taps the open window, which closes it and hides the panel as well.
            screen = Run("info");
            Assert.DoesNotContain("info window:", screen);
            Assert.Contains("tbBusdetail LinearLayout [invisible]", screen);
        }

        [Fact]
        public void B4_B5_NoFixOrNoStopsNearbyGiveToasts()
        {
            Boot();
            Run("tap btnBikeShare_Linear");
            // With no fix before entering the nearby tab, no stop markers are drawn, and choosing
            // a radius afterwards only shows the no-position toast.
            Run("gps off");
            string screen = Run("tap 周边公交查询");
            Assert.DoesNotContain("locationxyz", screen);
            Assert.Contains("toast: 未获取到本手机地理位置信息，请开启手机GPS地理位置信息！", Run("tap rdo500"));

            // A fix at 31.30,121.60 finds no stop within the radius, so the tab shows a toast and
            // does not even draw the current-position marker.
            Boot("gps 31.30 121.60");
            Run("tap btnBikeShare_Linear");
            screen = Run("tap 周边公交查询");
            Assert.Contains("toast: 未找到结果", screen);
            Assert.DoesNotContain("当前位置", screen);

            // NearbyBusPois started directly with the same far-off fix shows the same toast and
            // opens no list dialog.
            screen = Run("start NearbyBusPois lat=31.30 lng=121.60");
            Assert.Contains("toast: 未找到结果", screen);
            Assert.DoesNotContain("-- dialog", screen);
        }

        [Fact]
        public void B5_NearbyStopsListedAndNameOpensRoutePlanToTheStop()
        {
            Boot();
            // NearbyBusPois takes its centre from the lat and lng extras. Its header counts the
            // stops found, and each stop is listed with a blue numbered name and its lines joined
            // by semicolons.
            string screen = Run("start NearbyBusPois lat=31.2160 lng=121.3950");
            Assert.Contains("== NearbyBusPois", screen);
            Assert.Contains("text1 TextView \"总共查询到3个公交站信息\"", screen);
            Assert.Contains("Company TextView \"1.天山路哈密路\" color=Blue", screen);
            Assert.Contains("tvBottom1 TextView \"71路;88路\"", screen);
            Assert.Contains("Company TextView \"3.仙霞西路\" color=Blue", screen);

            // Tapping 确定 leaves no dialog open.
            Assert.DoesNotContain("-- dialog", Run("tap 确定"));

            // Tapping a stop's name opens ParkingRoutePlan centred on that stop, with the stop's
            // lines after 地址： in the info window.
            screen = Run("tap 2.仙霞路古北路");
            Assert.Contains("== ParkingRoutePlan", screen);
            Assert.Contains("map centre 31.214,121.3955", screen);
            Assert.Contains("info window: 地址：88路", screen);
        }
    }
}
