// Stand-in for the CNService.svc web service (the bus-information service): bus line details,
// real-time arrival of the next vehicle at a stop, and the community boards' picture paths,
// computed from buslines.json and boards.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;

namespace ChangningTraffic.Server
{
    /// <summary>
    /// The server side of CNService.svc: same contract name, namespace and actions as the app's
    /// RALVENEX.Baidumapsdk.demo.BusInfoService.ICNService (the server does not reference the app).
    /// </summary>
    [ServiceContract(Name = "ICNService", Namespace = "http://tempuri.org/")]
    public interface ICNService
    {
        [OperationContract(Action = "http://tempuri.org/ICNService/ReturnBusEssentialInformation", ReplyAction = "http://tempuri.org/ICNService/ReturnBusEssentialInformationResponse")]
        string ReturnBusEssentialInformation(string lineName);

        [OperationContract(Action = "http://tempuri.org/ICNService/ReturnBusRealTimeInformation", ReplyAction = "http://tempuri.org/ICNService/ReturnBusRealTimeInformationResponse")]
        string ReturnBusRealTimeInformation(string lineName, string lineId, string stopId, string direction);

        [OperationContract(Action = "http://tempuri.org/ICNService/ReturnFilePath", ReplyAction = "http://tempuri.org/ICNService/ReturnFilePathResponse")]
        string ReturnFilePath(string code);
    }

    public class CNServiceImpl : ICNService
    {
        /// <summary>Speed the real-time answer assumes for a bus between its position and the stop.</summary>
        public const double BusSpeedKmh = 18;

        /// <summary>Earth radius of the spherical distance, in metres.</summary>
        public const double EarthRadius = 6378137;

        readonly IHttpContextAccessor http;

        public CNServiceImpl(IHttpContextAccessor http)
        {
            this.http = http;
        }

        /// <summary>
        /// The line's details as an XML document without declaration (the app prepends one):
        /// first and last times at both ends, end stations (first and last station) and line id.
        /// An unknown line gives an empty &lt;linedetail /&gt;.
        /// </summary>
        public string ReturnBusEssentialInformation(string lineName)
        {
            BusLine line = FindLine(lineName, null);
            XElement doc = new XElement("linedetail");
            if (line != null)
            {
                doc.Add(new XElement("end_earlytime", line.EndEarlyTime),
                        new XElement("end_latetime", line.EndLateTime),
                        new XElement("end_stop", line.Stations.Count > 0 ? line.Stations[line.Stations.Count - 1].Name : string.Empty),
                        new XElement("line_id", line.LineId),
                        new XElement("line_name", line.Name),
                        new XElement("start_earlytime", line.StartEarlyTime),
                        new XElement("start_latetime", line.StartLateTime),
                        new XElement("start_stop", line.Stations.Count > 0 ? line.Stations[0].Name : string.Empty));
            }
            return doc.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// The nearest vehicle of the direction ("0": stations in order, "1": reversed) that has not yet
        /// passed the stop (1-based station index in that direction's order): stations still to go,
        /// metres along the stations and seconds at <see cref="BusSpeedKmh"/>, as
        /// &lt;cars&gt;&lt;car&gt;…&lt;/car&gt;&lt;/cars&gt;; none (or an unknown line or stop) gives &lt;cars&gt;&lt;/cars&gt;.
        /// </summary>
        public string ReturnBusRealTimeInformation(string lineName, string lineId, string stopId, string direction)
        {
            XElement cars = new XElement("cars", string.Empty);
            BusLine line = FindLine(lineName, lineId);
            int stop;
            if (line == null || line.Stations == null || line.Stations.Count == 0
                || !int.TryParse((stopId ?? string.Empty).Trim(), out stop) || stop < 1 || stop > line.Stations.Count)
            {
                return cars.ToString(SaveOptions.DisableFormatting);
            }
            string dir = (direction ?? string.Empty).Trim() == "1" ? "1" : "0";
            List<Station> stations = new List<Station>(line.Stations);
            if (dir == "1")
            {
                stations.Reverse();
            }

            // 各站沿线路距首站的里程
            double[] along = new double[stations.Count];
            for (int i = 1; i < stations.Count; i++)
            {
                along[i] = along[i - 1] + Distance(stations[i - 1].Lat, stations[i - 1].Lng, stations[i].Lat, stations[i].Lng);
            }
            double stopAt = along[stop - 1];

            Vehicle best = null;
            double bestAt = double.MinValue;
            foreach (Vehicle v in (line.Vehicles ?? new List<Vehicle>()).Where(v => (v.Direction ?? "0").Trim() == dir))
            {
                double at = PositionAlong(stations, along, v.Lat, v.Lng);
                if (at <= stopAt + 1 && at > bestAt)
                {
                    best = v;
                    bestAt = at;
                }
            }
            if (best == null)
            {
                return cars.ToString(SaveOptions.DisableFormatting);
            }

            int stopsAway = 0;
            for (int i = 0; i < stop; i++)
            {
                if (along[i] > bestAt + 1)
                {
                    stopsAway++;
                }
            }
            double metres = Math.Max(0, stopAt - bestAt);
            int seconds = (int)Math.Round(metres / (BusSpeedKmh * 1000 / 3600));
            cars = new XElement("cars", new XElement("car",
                new XElement("terminal", best.Terminal),
                new XElement("stopdis", stopsAway.ToString(CultureInfo.InvariantCulture)),
                new XElement("distance", ((int)Math.Round(metres)).ToString(CultureInfo.InvariantCulture)),
                new XElement("time", seconds.ToString(CultureInfo.InvariantCulture))));
            return cars.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// The boards that have a picture (empty code: all of them, else the board of that code) as JSON
        /// {"result":"0","data":[{"Address":code,"path":url}]}, the URLs pointing back at this server's
        /// /boards/; no such board gives result "1".
        /// </summary>
        public string ReturnFilePath(string code)
        {
            code = (code ?? string.Empty).Trim();
            string baseUrl = BaseUrl();
            var data = StubData.Boards()
                .Where(b => !string.IsNullOrEmpty(b.Picture))
                .Where(b => code.Length == 0 || b.Code == code)
                .Select(b => new { Address = b.Code, path = baseUrl + "boards/" + Uri.EscapeDataString(b.Picture) })
                .ToList();
            return JsonSerializer.Serialize(new { result = data.Count > 0 ? "0" : "1", data },
                new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) });
        }

        /// <summary>This server's base URL as the caller reached it, ending in '/'.</summary>
        string BaseUrl()
        {
            HttpRequest request = http.HttpContext.Request;
            return request.Scheme + "://" + request.Host.Value + request.PathBase.Value + "/";
        }

        /// <summary>The line named (e.g. "71路" or "71") or, when given and known, of that line id.</summary>
        static BusLine FindLine(string lineName, string lineId)
        {
            List<BusLine> lines = StubData.BusLines().Lines ?? new List<BusLine>();
            if (!string.IsNullOrWhiteSpace(lineId))
            {
                BusLine byId = lines.FirstOrDefault(l => l.LineId == lineId.Trim());
                if (byId != null)
                {
                    return byId;
                }
            }
            string name = Bare(lineName);
            return name.Length == 0 ? null : lines.FirstOrDefault(l => Bare(l.Name) == name);
        }

        static string Bare(string lineName)
        {
            string name = (lineName ?? string.Empty).Trim();
            return name.EndsWith("路") ? name.Substring(0, name.Length - 1) : name;
        }

        /// <summary>Metres along the stations of the point on the route nearest to (lat, lng).</summary>
        static double PositionAlong(List<Station> stations, double[] along, double lat, double lng)
        {
            if (stations.Count == 1)
            {
                return 0;
            }
            double bestGap = double.MaxValue, bestAt = 0;
            for (int i = 0; i + 1 < stations.Count; i++)
            {
                Station a = stations[i], b = stations[i + 1];
                // 在以a为原点的局部平面上求垂足
                double k = Math.Cos(a.Lat * Math.PI / 180);
                double bx = (b.Lng - a.Lng) * k, by = b.Lat - a.Lat;
                double px = (lng - a.Lng) * k, py = lat - a.Lat;
                double len2 = bx * bx + by * by;
                double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, (px * bx + py * by) / len2));
                double footLat = a.Lat + t * (b.Lat - a.Lat), footLng = a.Lng + t * (b.Lng - a.Lng);
                double gap = Distance(lat, lng, footLat, footLng);
                if (gap < bestGap)
                {
                    bestGap = gap;
                    bestAt = along[i] + Distance(a.Lat, a.Lng, footLat, footLng);
                }
            }
            return bestAt;
        }

        /// <summary>Spherical (haversine) distance in metres.</summary>
        public static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            double rad = Math.PI / 180;
            double dLat = (lat2 - lat1) * rad, dLng = (lng2 - lng1) * rad;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                     + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
