using Xunit;
using static Phone.Phone;

namespace ChangningTraffic.Tests
{
    /// <summary>Main screen (AppMain): jobs M1–M9.</summary>
    [Collection("phone")]
    public class MainScreenTests
    {
        [Fact]
        public void M1_StartShowsTitleMapAndTrafficEvents()
        {
            string screen = Boot("gps off");

            Assert.Contains("== AppMain 长宁交通信息平台", screen);
            Assert.Contains("map centre 31.216266,121.394874 zoom 13 traffic off", screen);
            Assert.Contains("marker 0 lkxq \"天山路娄山关路口至遵义路口段道路施工 \\n占道\\n2026年12月10日 08时00分\\n2026年12月20日 18时00分\\n详情：天山路由东向西方向封闭一根机动车道，\\n请过往车辆减速慢行，注意绕行。\\n\"", screen);
            Assert.Contains("marker 2 lkxq", screen);
        }

        [Fact]
        public void M1_NetworkOffGivesToastAndNoEvents()
        {
            string screen = Boot("net off");

            Assert.Contains("toast: 加载失败,请开启wifi功能！", screen);
            Assert.DoesNotContain(" lkxq ", screen);
        }
    }
}
