// Stand-in of the Baidu Map SDK's search services as Xamarin binds them (Com.Baidu.Mapapi.Search.Core, .Poi,
// .Busline): small working replacements of Baidu's POI and bus-line servers over stubs/data/buslines.json.
// Results arrive through the main-thread queue, never inside the call that asked; nothing found gives
// ERRORNO.ResultNotFound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Host;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Utils;

namespace Com.Baidu.Mapapi.Search.Core
{
    public class SearchResult : Java.Lang.Object
    {
        public enum ERRORNO { NoError, ResultNotFound, AmbiguousRoureAddr }

        internal SearchResult() { }
        public ERRORNO Error { get; internal set; } = ERRORNO.NoError;
    }

    public class PoiInfo : Java.Lang.Object
    {
        public enum POITYPE { Point, BusStation, BusLine, SubwayStation, SubwayLine }

        public string Name { get; set; }
        public string Address { get; set; }
        public string Uid { get; set; }
        public LatLng Location { get; set; }
        public POITYPE Type { get; set; }
    }

    public class RouteNode : Java.Lang.Object
    {
        public string Title { get; set; }
        public LatLng Location { get; set; }
    }

    public class RouteLine : Java.Lang.Object
    {
        public RouteNode Starting { get; set; }
        public RouteNode Terminal { get; set; }
        /// <summary>Length in metres.</summary>
        public int Distance { get; set; }
    }
}

namespace Com.Baidu.Mapapi.Search
{
    /// <summary>The bus lines of data/buslines.json, and the stops derived from them.</summary>
    internal static class BusData
    {
        internal sealed class Station { public string Name { get; set; } public double Lat { get; set; } public double Lng { get; set; } }
        internal sealed class Line { public string Name { get; set; } public string Uid { get; set; } public List<Station> Stations { get; set; } = new List<Station>(); }
        sealed class File { public string City { get; set; } public List<Line> Lines { get; set; } = new List<Line>(); }

        /// <summary>A stop: a distinct station name, at its first coordinates, with the lines that stop there.</summary>
        internal sealed class Stop { public string Name, Uid, Lines; public double Lat, Lng; }

        static File data;
        static List<Stop> stops;

        static File Data
        {
            get
            {
                if (data != null) return data;
                string path = Path.Combine(AppContext.BaseDirectory, "data", "buslines.json");
                if (!System.IO.File.Exists(path)) throw new FileNotFoundException("Baidu stand-in: bus-line data missing", path);
                return data = JsonSerializer.Deserialize<File>(System.IO.File.ReadAllText(path),
                    new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            }
        }

        internal static IReadOnlyList<Line> Lines => Data.Lines;

        internal static IReadOnlyList<Stop> Stops => stops ??= Data.Lines.SelectMany(l => l.Stations).GroupBy(s => s.Name)
            .Select((g, i) => new Stop
            {
                Name = g.Key, Uid = $"busstop-{i + 1:D3}", Lat = g.First().Lat, Lng = g.First().Lng,
                Lines = string.Join(";", Data.Lines.Where(l => l.Stations.Any(s => s.Name == g.Key)).Select(l => l.Name)),
            }).ToList();

        /// <summary>Empty city means any; "上海" and "上海市" are the same city.</summary>
        internal static bool InCity(string city) => string.IsNullOrEmpty(city) || city.TrimEnd('市') == (Data.City ?? "").TrimEnd('市');

        /// <summary>A stop matches "公交站" (or any part of it) and any part of its own name.</summary>
        internal static bool StopMatches(Stop stop, string keyword) =>
            string.IsNullOrEmpty(keyword) || "公交站".Contains(keyword) || stop.Name.Contains(keyword);

        /// <summary>A line matches its name ("71路") or its number ("71").</summary>
        internal static bool LineMatches(Line line, string keyword) =>
            !string.IsNullOrEmpty(keyword) && (line.Name == keyword || line.Name == keyword + "路");

        internal static LatLng Location(Stop stop) => new LatLng(stop.Lat, stop.Lng);

        internal static PoiInfo ToPoi(Stop stop) => new PoiInfo
        { Name = stop.Name, Address = stop.Lines, Uid = stop.Uid, Location = Location(stop), Type = PoiInfo.POITYPE.BusStation };

        /// <summary>A line POI as Baidu gives it: its stations as the address, no location.</summary>
        internal static PoiInfo ToPoi(Line line) => new PoiInfo
        { Name = line.Name, Address = string.Join(";", line.Stations.Select(s => s.Name)), Uid = line.Uid, Type = PoiInfo.POITYPE.BusLine };
    }
}

namespace Com.Baidu.Mapapi.Search.Poi
{
    using Com.Baidu.Mapapi.Search;

    public interface IOnGetPoiSearchResultListener
    {
        void OnGetPoiResult(PoiResult result);
        void OnGetPoiDetailResult(PoiDetailResult result);
    }

    public class PoiResult : SearchResult
    {
        internal PoiResult() { }
        /// <summary>The POIs of the page asked for; null when nothing was found.</summary>
        public IList<PoiInfo> AllPoi { get; internal set; }
        public int TotalPoiNum { get; internal set; }
    }

    public class PoiDetailResult : SearchResult
    {
        internal PoiDetailResult() { }
        public string Name { get; internal set; }
        public string Address { get; internal set; }
        public string Uid { get; internal set; }
        public LatLng Location { get; internal set; }
    }

    public class PoiNearbySearchOption : Java.Lang.Object
    {
        internal LatLng location;
        internal int radius = 1000, pageCapacity = 10;
        internal string keyword;

        public PoiNearbySearchOption Location(LatLng location) { this.location = location; return this; }
        /// <summary>Radius in metres.</summary>
        public PoiNearbySearchOption Radius(int radius) { this.radius = radius; return this; }
        public PoiNearbySearchOption PageCapacity(int pageCapacity) { this.pageCapacity = pageCapacity; return this; }
        public PoiNearbySearchOption Keyword(string keyword) { this.keyword = keyword; return this; }
    }

    public class PoiCitySearchOption : Java.Lang.Object
    {
        internal string city, keyword;
        public PoiCitySearchOption City(string city) { this.city = city; return this; }
        public PoiCitySearchOption Keyword(string keyword) { this.keyword = keyword; return this; }
    }

    public class PoiBoundSearchOption : Java.Lang.Object
    {
        internal LatLngBounds bound;
        internal string keyword;
        internal int pageNum;
        public PoiBoundSearchOption Bound(LatLngBounds bound) { this.bound = bound; return this; }
        public PoiBoundSearchOption Keyword(string keyword) { this.keyword = keyword; return this; }
        public PoiBoundSearchOption PageNum(int pageNum) { this.pageNum = pageNum; return this; }
    }

    public class PoiDetailSearchOption : Java.Lang.Object
    {
        internal string uid;
        public PoiDetailSearchOption PoiUid(string uid) { this.uid = uid; return this; }
    }

    public class PoiSearch : Java.Lang.Object
    {
        const int DefaultPageCapacity = 10;
        IOnGetPoiSearchResultListener listener;
        bool destroyed;

        PoiSearch() { }
        public static PoiSearch NewInstance() => new PoiSearch();

        public void SetOnGetPoiSearchResultListener(IOnGetPoiSearchResultListener listener) => this.listener = listener;

        /// <summary>Stops matching the keyword within Radius metres of Location, nearest first.</summary>
        public bool SearchNearby(PoiNearbySearchOption option)
        {
            if (option?.location == null || option.keyword == null) throw new ArgumentException("option or location or keyworld can not be null");
            var found = BusData.Stops.Where(s => BusData.StopMatches(s, option.keyword))
                .Select(s => (stop: s, distance: DistanceUtil.GetDistance(option.location, BusData.Location(s))))
                .Where(s => s.distance <= option.radius).OrderBy(s => s.distance)
                .Select(s => BusData.ToPoi(s.stop)).ToList();
            return Deliver(Page(found, 0, option.pageCapacity));
        }

        /// <summary>Bus lines by name or number ("71" finds 71路), then stops whose name holds the keyword.</summary>
        public bool SearchInCity(PoiCitySearchOption option)
        {
            if (option?.city == null || option.keyword == null) throw new ArgumentException("option or city or keyworld can not be null");
            var found = new List<PoiInfo>();
            if (BusData.InCity(option.city))
            {
                found.AddRange(BusData.Lines.Where(l => BusData.LineMatches(l, option.keyword)).Select(BusData.ToPoi));
                found.AddRange(BusData.Stops.Where(s => s.Name.Contains(option.keyword)).Select(BusData.ToPoi));
            }
            return Deliver(Page(found, 0, DefaultPageCapacity));
        }

        /// <summary>Stops matching the keyword inside the bounds, a page of 10 at a time.</summary>
        public bool SearchInBound(PoiBoundSearchOption option)
        {
            if (option?.bound == null || option.keyword == null) throw new ArgumentException("option or bound or keyworld can not be null");
            var found = BusData.Stops.Where(s => BusData.StopMatches(s, option.keyword) && option.bound.Contains(BusData.Location(s)))
                .Select(BusData.ToPoi).ToList();
            return Deliver(Page(found, option.pageNum, DefaultPageCapacity));
        }

        /// <summary>The detail of a stop or line by its uid.</summary>
        public bool SearchPoiDetail(PoiDetailSearchOption option)
        {
            if (option?.uid == null) throw new ArgumentException("option or uid can not be null");
            if (destroyed) return false;
            var poi = BusData.Stops.Where(s => s.Uid == option.uid).Select(BusData.ToPoi)
                .Concat(BusData.Lines.Where(l => l.Uid == option.uid).Select(BusData.ToPoi)).FirstOrDefault();
            var result = poi == null
                ? new PoiDetailResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new PoiDetailResult { Name = poi.Name, Address = poi.Address, Uid = poi.Uid, Location = poi.Location };
            Device.Post(() => listener?.OnGetPoiDetailResult(result));
            return true;
        }

        public void Destroy()
        {
            destroyed = true;
            listener = null;
        }

        static PoiResult Page(List<PoiInfo> found, int pageNum, int pageCapacity)
        {
            var page = found.Skip(Math.Max(0, pageNum) * Math.Max(1, pageCapacity)).Take(Math.Max(1, pageCapacity)).ToList();
            return page.Count == 0
                ? new PoiResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new PoiResult { AllPoi = page, TotalPoiNum = found.Count };
        }

        bool Deliver(PoiResult result)
        {
            if (destroyed) return false;
            Device.Post(() => listener?.OnGetPoiResult(result));
            return true;
        }
    }
}

namespace Com.Baidu.Mapapi.Search.Busline
{
    using Com.Baidu.Mapapi.Search;

    public interface IOnGetBusLineSearchResultListener
    {
        void OnGetBusLineResult(BusLineResult result);
    }

    public class BusLineSearchOption : Java.Lang.Object
    {
        internal string city, uid;
        public BusLineSearchOption City(string city) { this.city = city; return this; }
        public BusLineSearchOption Uid(string uid) { this.uid = uid; return this; }
    }

    public class BusLineResult : SearchResult
    {
        internal BusLineResult() { }

        /// <summary>The line's stations in order; null when nothing was found.</summary>
        public IList<BusStation> Stations { get; internal set; }

        public class BusStation : RouteNode { }
    }

    public class BusLineSearch : Java.Lang.Object
    {
        IOnGetBusLineSearchResultListener listener;
        bool destroyed;

        BusLineSearch() { }
        public static BusLineSearch NewInstance() => new BusLineSearch();

        public void SetOnGetBusLineSearchResultListener(IOnGetBusLineSearchResultListener listener) => this.listener = listener;

        /// <summary>The stations of the line with that uid, in the city.</summary>
        public bool SearchBusLine(BusLineSearchOption option)
        {
            if (option?.city == null || option.uid == null) throw new ArgumentException("option or city or uid can not be null");
            if (destroyed) return false;
            var line = BusData.InCity(option.city) ? BusData.Lines.FirstOrDefault(l => l.Uid == option.uid) : null;
            var result = line == null
                ? new BusLineResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new BusLineResult
                {
                    Stations = line.Stations.Select(s => new BusLineResult.BusStation { Title = s.Name, Location = new LatLng(s.Lat, s.Lng) })
                        .ToList<BusLineResult.BusStation>(),
                };
            Device.Post(() => listener?.OnGetBusLineResult(result));
            return true;
        }

        public void Destroy()
        {
            destroyed = true;
            listener = null;
        }
    }
}
