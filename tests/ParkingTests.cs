/*
 * These tests walk the parking flows. btnBusLinear opens the guidance screen with a dialog for
 * shop or road lots, which leads on to the lots map, the route plan and navigation.
 * btnParkingExpense_Linear opens the rental list. Lot data comes from the stub server that
 * ServerFixture starts; one test points StubData.Directory at an empty lot file. ShopLots is the
 * common starting path, and Map() reads map positions the screen text does not show. Culture and
 * directory changes are undone in finally blocks so later tests see the usual setup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Host;
using ChangningTraffic.Server;
using Com.Baidu.Mapapi.Map;
using Xunit;
using static Phone.Phone;

namespace ChangningTraffic.Tests
{
    /// <summary>Parking: jobs P1–P5, from the main screen's buttons.</summary>
    [Collection("phone")]
    public class ParkingTests
    {
        /// <summary>
        /// On the navigation screen, Markers[0] is the start and Markers[1] is the end.
        /// </summary>
        static BaiduMap Map() => Device.Fragments().OfType<SupportMapFragment>().First().BaiduMap;

        // Main screen → 停车诱导 → shop lots (row 0) on the list.
        static string ShopLots()
        {
            // Booting afresh puts every caller on the main screen. Dialog row 0 then chooses shop
            // lots, and the returned text is the list screen.
            Boot();
            Run("tap btnBusLinear");
            return Run("item dialog 0");
        }

        [Fact]
        public void P1_GuidanceDialogShopAndRoadLotsSearchAndBack()
        {
            Boot();
            string screen = Run("tap btnBusLinear");
            Assert.Contains("== HomeScreen", screen);
            // The kind dialog states how many lots of each kind there are: 4 shop, 3 road.
            Assert.Contains("\"查询到商场停车场4条记录\"", screen);
            Assert.Contains("\"查询到道路停车场3条记录\"", screen);

            // Confirming without choosing a kind gives the shop list; its first row is the same
            // lot that P2 shows as marker 0.
            screen = Run("tap 确定");
            Assert.Contains("Text1 TextView \"1.巴黎春天天山店停车场\"", screen);
            Assert.Contains("tv_distance TextView \"0.4km\"", screen);

            Run("tap back_btn");
            Run("tap btnBusLinear");
            // Row 1 of the dialog chooses road lots. Their addresses are broken with a literal \n.
            screen = Run("item dialog 1");
            Assert.Contains("Text2 TextView \"2.仙霞西路88弄至12\\n0号路段南侧\"", screen);

            Run("type edtview 天山");
            // The keyword 天山 filters the road lots. The 仙霞西路 lot drops out, and numbering restarts
            // at 1 for the matches.
            screen = Run("tap do_search");
            Assert.Contains("\"1.天山西路（哈密路至威\\n宁路）北侧\"", screen);
            Assert.Contains("\"2.娄山关路（天山路至仙\\n霞路）东侧人行道边\"", screen);
            Assert.DoesNotContain("仙霞西路", screen);

            Assert.StartsWith("== AppMain", Run("tap back_btn"));
        }

        [Fact]
        public void P1_SearchWithoutKindListsAllLotsAndOneTapOpensOneRoutePlan()
        {
            Boot();
            Run("tap btnBusLinear");
            // Back closes the kind dialog with nothing chosen. The search that follows must still
            // list lots rather than crash.
            string screen = Run("back"); // the kind dialog closed unchosen
            Assert.DoesNotContain("-- dialog", screen);
            screen = Run("tap do_search");
            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("Text1 TextView \"1.", screen);

            // searches replace the list's tap handler: one tap, one route screen
            Run("tap do_search");
            Assert.Contains("== ParkingRoutePlan", Run("item table_list 0"));
            Assert.StartsWith("== HomeScreen", Run("back"));
        }

        [Fact]
        public void P1_ShopRowsSplitLongAddressesAndPickIconByFreeSpaces()
        {
            string screen = ShopLots();
            // 10 characters: as is; 19 and 22: broken after 12.
            Assert.Contains("Text2 TextView \"长宁区天山路900号\"", screen);
            Assert.Contains("Text2 TextView \"长宁区仙霞路天山路交叉口\\n东北角地下一层\"", screen);
            Assert.Contains("Text2 TextView \"长宁区水城路268号古北\\n家乐福超市地下停车场\"", screen);
            // 120 free: parktop with the number; 35: parked; 0: parktop, number hidden.
            Assert.Contains("bg=parktop\n      Text3 TextView \"120\"", screen);
            Assert.Contains("bg=parked\n      Text3 TextView \"35\"", screen);
            // The closing \n ties the match to an empty Text3 line, so a number that merely starts
            // the same way cannot satisfy it.
            Assert.Contains("bg=parktop\n      Text3 TextView \"\"\n", screen);
        }

        [Fact]
        public void P1_P5_KeywordFindingNothingEmptiesTheListWithoutCrash()
        {
            ShopLots();
            Run("type edtview 没有这个停车场");
            string screen = Run("tap do_search");
            Assert.DoesNotContain("crash:", screen);
            // A keyword with no match leaves the list with no rows.
            Assert.DoesNotContain("[0]", screen);

            Run("tap back_btn");
            Run("tap btnParkingExpense_Linear");
            Run("tap 确定");
            // The same empty-result check, run on the rental list's search.
            Run("type edtsearch 没有这个停车场");
            screen = Run("tap btnSearch");
            Assert.DoesNotContain("crash:", screen);
            Assert.DoesNotContain("[0]", screen);
        }

        [Fact]
        public void P1_P5_NoLotsOnTheServerGiveToasts()
        {
            Boot();
            string saved = StubData.Directory;
            // A fresh folder named with a GUID holds a parking file with an empty lots array. It
            // is deleted in finally after StubData.Directory is restored.
            string empty = Path.Combine(Path.GetTempPath(), "parking-none-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            File.WriteAllText(Path.Combine(empty, "parking.json"), "{\"lots\": []}");
            try
            {
                StubData.Directory = empty;
                string screen = Run("tap btnBusLinear");
                Assert.Contains("toast: 没有查询到停车场数据!", screen);
                // With no lots, no kind dialog opens; a toast appears instead.
                Assert.DoesNotContain("-- dialog", screen);

                Run("tap back_btn");
                screen = Run("tap btnParkingExpense_Linear");
                // The rental screen has its own toast for no lots.
                Assert.Contains("toast: 没有查询到可租用的停车场!", screen);
                Assert.DoesNotContain("-- dialog", screen);
            }
            finally
            {
                StubData.Directory = saved;
                Directory.Delete(empty, true);
            }
        }

        [Fact]
        public void P2_ParkingsMapMarksShopLotsAndShowsInfoWindow()
        {
            ShopLots();
            // The map marks the same shop lots as the list, in list order.
            string screen = Run("tap mapView");
            Assert.Contains("== ParkingsMap", screen);
            Assert.Contains("marker 0 parkk \"名称：巴黎春天天山店停车场 \\n地址：长宁区天山路900号 \\n空位：120\"", screen);
            Assert.Contains("marker 2 parkm \"名称：缤谷广场停车场", screen);
            Assert.Contains("marker 3 parkk", screen);

            screen = Run("marker 0");
            Assert.Contains("info window: 名称：巴黎春天天山店停车场 \\n地址：长宁区天山路900号 \\n空位：120", screen);
            // Tapping a marker centres the map on that lot at zoom 17.
            Assert.Contains("map centre 31.2175,121.399 zoom 17", screen);
            // Tapping the open info window hides it.
            Assert.DoesNotContain("info window:", Run("info"));
        }

        [Fact]
        public void P2_RoadLotsMapFollowsSearchWithAddressTitles()
        {
            Boot();
            Run("tap btnBusLinear");
            Run("item dialog 1");
            Run("type edtview 天山");
            Run("tap do_search");
            string screen = Run("tap mapView");
            // The map follows the filtered road list: only its two lots, each titled with the
            // address alone.
            Assert.Contains("marker 0 parkk \"地址：天山西路（哈密路至威宁路）北侧\"", screen);
            Assert.Contains("marker 1 parkk \"地址：娄山关路（天山路至仙霞路）东侧人行道边\"", screen);
            Assert.DoesNotContain("marker 2", screen);
        }

        [Fact]
        public void P3_LotOpensRoutePlanWithPopupAndPanel()
        {
            ShopLots();
            string screen = Run("item table_list 1");
            Assert.Contains("== ParkingRoutePlan", screen);
            // The route plan's popup carries the full address unbroken and the lot's current
            // spaces. The map is centred on the lot at zoom 15.
            Assert.Contains("info window: 名称：天山百盛购物中心地下停车库（东区入口） \\n地址：长宁区仙霞路天山路交叉口东北角地下一层 \\n当前车位：35", screen);
            Assert.Contains("ClickPop LinearLayout bg=", screen);
            Assert.Contains("map centre 31.2152,121.3968 zoom 15", screen);
            // A tap on the map closes the popup.
            Assert.DoesNotContain("info window:", Run("maptap"));

            Run("back"); // its location updates go with it: AppMain's own stay
            // Exactly one location update registration remains after leaving the route plan.
            Assert.Single(Device.LocationUpdates);
        }

        [Fact]
        public void P3_P4_NoFixOpensRoutePlanAndNavigationToasts()
        {
            ShopLots();
            // With no fix, the route plan still opens, and navigation shows the GPS toast rather
            // than a route.
            Run("gps off");
            string screen = Run("item table_list 1");
            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("== ParkingRoutePlan", screen);

            screen = Run("tap preTv");
            Assert.Contains("== DaoHang 路径导航", screen);
            Assert.Contains("toast: 抱歉，手机未开启GPS位置服务功能", screen);
        }

        [Fact]
        public void P1_P4_CommaDecimalLocaleReadsTheServersCoordinates()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma. The distance text shows "0,4km", while the
                // server's dot-decimal coordinates must still come out as the same positions.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                string screen = ShopLots();
                Assert.Contains("tv_distance TextView \"0,4km\"", screen);
                Assert.Contains("map centre 31.2152,121.3968", Run("item table_list 1"));
                Run("tap preTv");
                Assert.Equal(31.2152, Map().Markers[1].Position.Latitude, 6);
                Assert.Equal(121.3968, Map().Markers[1].Position.Longitude, 6);
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void P4_NavigationDrawsDrivingRouteFromConvertedFix()
        {
            ShopLots();
            Run("item table_list 1");
            string screen = Run("tap preTv");
            Assert.Contains("== DaoHang 路径导航", screen);
            Assert.Contains("marker 0 Icon_start.png", screen);
            Assert.Contains("marker 1 Icon_end.png", screen);
            Assert.Contains("route 3 points", screen);

            var map = Map();
            var start = map.Markers[0].Position;
            var end = map.Markers[1].Position;
            // start: the GPS fix (31.216, 121.395) in BD-09, a few hundred metres off; end: the lot.
            Assert.InRange(start.Latitude, 31.2165, 31.226);
            Assert.InRange(start.Longitude, 121.3955, 121.41);
            Assert.Equal(31.2152, end.Latitude, 6);
            Assert.Equal(121.3968, end.Longitude, 6);
            // The map target is the midpoint of start and end latitudes; for example, a start of
            // 31.2200 with the end at 31.2152 gives 31.2176.
            Assert.Equal((start.Latitude + end.Latitude) / 2, map.MapStatus.Target.Latitude, 6);
        }

        [Fact]
        public void P4_NoStartGivesToastAndNoRoute()
        {
            Boot();
            // Started directly with only the end point and no fix, the screen warns and draws no
            // route.
            string screen = Run("start DaoHang endLat=31.2152 endlnt=121.3925");
            Assert.Contains("== DaoHang 路径导航", screen);
            Assert.Contains("toast: 抱歉，手机未开启GPS位置服务功能", screen);
            Assert.DoesNotContain("route ", screen);
        }

        [Fact]
        public void P5_RentalListSearchAndLotToRoutePlan()
        {
            Boot();
            string screen = Run("tap btnParkingExpense_Linear");
            Assert.Contains("== ParkingRent", screen);
            // The rental list reports 4 lots in all.
            Assert.Contains("\"总共查询到可租用停车场4条记录\"", screen);
            // headings broken after 17 characters
            Assert.Contains("Text1 TextView \"4.长宁区政府机关大院停车场（夜间\\n错时开放）\"", screen);
            Assert.Contains("Text2 TextView \"长宁区愚园路1320号\"", screen);

            Run("tap 确定");
            Run("type edtsearch 天山");
            // The keyword 天山 keeps the matching rentals, and numbering restarts from 1.
            screen = Run("tap btnSearch");
            Assert.Contains("\"2.娄山关路道路停车场\"", screen);
            Assert.DoesNotContain("古北家乐福", screen);

            // Row 1 of the filtered list opens the route plan for 娄山关路, showing its current
            // spaces.
            screen = Run("item parkinglistView 1");
            Assert.Contains("== ParkingRoutePlan", screen);
            Assert.Contains("info window: 名称：娄山关路道路停车场 \\n地址：娄山关路（天山路至仙霞路）东侧人行道边 \\n当前车位：55", screen);
        }
    }
}
