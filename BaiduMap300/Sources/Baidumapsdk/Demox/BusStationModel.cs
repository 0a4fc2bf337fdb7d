/*
 * Plain data holder for one bus stop found by a nearby search: its name, address, 1-based sequence
 * number and map coordinate.
 */
namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    /// <summary>
    /// 公交线路的模式信息
    /// </summary>
    public class BusStationInfo
    {
        public string Id { get; set; }
        public string BusName { get; set; }
        public string BusNo { get; set; }
        public string BusAddr { get; set; }
        public Com.Baidu.Mapapi.Model.LatLng Location { get; set; }
    }
}
