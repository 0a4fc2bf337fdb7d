// Stand-in for the CNAppService.svc web service (ICNAppService of TelneLor): parking lots by kind and
// keyword, off-peak rentable lots, public-bike spots and community boards, from the data files.
using System;
using System.Collections.Generic;
using System.Linq;
using TelneLor.Communication.Entity;
using TelneLor.Communication.Entity.ObvaLor;

namespace ChangningTraffic.Server
{
    /// <summary>CNAppService.svc: the server side of the contract the app's client speaks (TelneLor's ICNAppService).</summary>
    public class CNAppServiceImpl : ICNAppService
    {
        public ResponseEntity QueryBikeSpotInfo(out BikeInfo[] statusResult)
        {
            statusResult = StubData.Bikes().Select(b => new BikeInfo
            {
                netNo = b.netNo, netGuid = b.netGuid, netName = b.netName, address = b.address,
                bicycleNum = b.bicycleNum, bicycleCapacity = b.bicycleCapacity, gpsx = b.gpsx, gpsy = b.gpsy,
                netStatus = b.netStatus, netType = b.netType, openDate = b.openDate, province = b.province,
                city = b.city, district = b.district, townStreet = b.townStreet, trafficInfo = b.trafficInfo,
                baseAttach1 = b.baseAttach1,
            }).ToArray();
            return Success(statusResult.Length);
        }

        public string queryTest()
        {
            List<ParkingLot> lots = StubData.Lots();
            return string.Format("CNAppService: {0}个停车场(商场{1}个, 道路{2}个, 可错时租用{3}个), {4}个公共自行车点, {5}块小区公告牌",
                lots.Count, lots.Count(l => l.Kind == "shop"), lots.Count(l => l.Kind == "road"), lots.Count(l => l.Rentable),
                StubData.Bikes().Count, StubData.Boards().Count);
        }

        public ResponseEntity QueryParkingInfo(string keyword, out ParkInfoResult statusResult)
        {
            return Query(keyword, l => true, out statusResult);
        }

        public ResponseEntity QueryParkingRateInfo(string keyword, out ParkInfoResult statusResult)
        {
            return Query(keyword, l => l.Rentable, out statusResult);
        }

        public ResponseEntity QueryShopParkingInfo(string keyword, out ParkInfoResult statusResult)
        {
            return Query(keyword, l => l.Kind == "shop", out statusResult);
        }

        public ResponseEntity QueryRoadParkingInfo(string keyword, out ParkInfoResult statusResult)
        {
            return Query(keyword, l => l.Kind == "road", out statusResult);
        }

        public ResponseEntity QueryBoradinfo(out BoardInfo[] statusResult)
        {
            statusResult = StubData.Boards().Select(b => new BoardInfo { Code = b.Code, Lat = b.Lat, Lng = b.Lng }).ToArray();
            return Success(statusResult.Length);
        }

        /// <summary>The lots of one kind whose name or address holds the keyword (empty keyword: all of them).</summary>
        static ResponseEntity Query(string keyword, Func<ParkingLot, bool> kind, out ParkInfoResult statusResult)
        {
            keyword = (keyword ?? string.Empty).Trim();
            ParkInfo[] lots = StubData.Lots()
                .Where(kind)
                .Where(l => keyword.Length == 0
                    || (l.ParkName ?? string.Empty).Contains(keyword, StringComparison.OrdinalIgnoreCase)
                    || (l.ParkAddr ?? string.Empty).Contains(keyword, StringComparison.OrdinalIgnoreCase))
                .Select(ToParkInfo)
                .ToArray();
            statusResult = new ParkInfoResult { ParkInfoList = lots, RoadName = keyword };
            return Success(lots.Length);
        }

        static ParkInfo ToParkInfo(ParkingLot l)
        {
            return new ParkInfo
            {
                Id = l.Id, ParkNo = l.ParkNo, ParkName = l.ParkName, ParkAddr = l.ParkAddr,
                ParkType = KindName(l.Kind), District = l.District, Fee = l.Fee, LXPhone = l.LXPhone,
                OpenTime = l.OpenTime, OpenNTime = l.OpenNTime, Remark = l.Remark,
                CurNum = l.CurNum, SignNum = l.SignNum, TotalNum = l.TotalNum, Lat = l.Lat, Lng = l.Lng,
            };
        }

        static string KindName(string kind)
        {
            switch (kind)
            {
                case "shop": return "商场停车场";
                case "road": return "道路停车场";
                case "unit": return "单位停车场";
                default: return kind;
            }
        }

        static ResponseEntity Success(int count)
        {
            return new ResponseEntity { ReturnCode = "0", ErrorMessage = count > 0 ? string.Empty : "没有查询到数据" };
        }
    }
}
