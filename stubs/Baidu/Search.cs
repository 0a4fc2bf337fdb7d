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
        public ERRORNO Error { get; internal set; }
    }

    public class PoiInfo : Java.Lang.Object
    {
        public enum POITYPE { BusStation, BusLine, SubwayLine }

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
    }
}

namespace Com.Baidu.Mapapi.Search
{
    /// <summary>The bus lines of data/buslines.json, and the stops derived from them.</summary>
    internal static class BusData
    {
        internal sealed class Station { public string Name { get; set; } public double Lat { get; set; } public double Lng { get; set; } }
        internal sealed class Line { public string Name { get; set; } public string Uid { get; set; } public List<Station> Stations { get; set; } }
        sealed class Json { public string City { get; set; } public List<Line> Lines { get; set; } }

        /// <summary>A stop: a distinct station name, at its first coordinates, with the lines that stop there.</summary>
        internal sealed class Stop { public string Name, Uid, Lines; public LatLng Location; }

        static readonly Json data = JsonSerializer.Deserialize<Json>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "buslines.json")),
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

        internal static readonly IReadOnlyList<Line> Lines = data.Lines;

        internal static readonly IReadOnlyList<Stop> Stops = data.Lines.SelectMany(l => l.Stations).GroupBy(s => s.Name)
            .Select((g, i) => new Stop
            {
                Name = g.Key, Uid = $"busstop-{i + 1:D3}", Location = new LatLng(g.First().Lat, g.First().Lng),
                Lines = string.Join(";", data.Lines.Where(l => l.Stations.Any(s => s.Name == g.Key)).Select(l => l.Name)),
            }).ToList();

        internal static bool InCity(string city) => city == data.City;

        /// <summary>Every stop is a "公交站"; a stop also matches a part of its own name.</summary>
        internal static bool StopMatches(Stop stop, string keyword) => "公交站".Contains(keyword) || stop.Name.Contains(keyword);

        internal static PoiInfo ToPoi(Stop stop) => new PoiInfo
        { Name = stop.Name, Address = stop.Lines, Uid = stop.Uid, Location = stop.Location, Type = PoiInfo.POITYPE.BusStation };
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
    }

    public class PoiNearbySearchOption : Java.Lang.Object
    {
        internal LatLng location;
        internal int radius, pageCapacity;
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

    /// <summary>
    /// Only bus stops and bus lines from the local data are ever found here, while the SDK's POI
    /// search covers every kind of place.
    /// </summary>
    public class PoiSearch : Java.Lang.Object
    {
        /// <summary>The SDK's page size when the option sets none.</summary>
        const int DefaultPageCapacity = 10;
        IOnGetPoiSearchResultListener listener;

        PoiSearch() { }
        public static PoiSearch NewInstance() => new PoiSearch();

        public void SetOnGetPoiSearchResultListener(IOnGetPoiSearchResultListener listener) => this.listener = listener;

        /// <summary>Stops matching the keyword within Radius metres of Location, nearest first.</summary>
        public bool SearchNearby(PoiNearbySearchOption option) =>
            Deliver(Page(BusData.Stops.Where(s => BusData.StopMatches(s, option.keyword))
                .Select(s => (stop: s, distance: DistanceUtil.GetDistance(option.location, s.Location)))
                .Where(s => s.distance <= option.radius).OrderBy(s => s.distance)
                .Select(s => BusData.ToPoi(s.stop)).ToList(), 0, option.pageCapacity));

        /// <summary>Bus lines of the city by name or number ("71" finds 71路).</summary>
        public bool SearchInCity(PoiCitySearchOption option) =>
            Deliver(Page(BusData.Lines.Where(l => BusData.InCity(option.city) && (l.Name == option.keyword || l.Name == option.keyword + "路"))
                .Select(l => new PoiInfo { Name = l.Name, Uid = l.Uid, Type = PoiInfo.POITYPE.BusLine }).ToList(), 0, DefaultPageCapacity));

        /// <summary>Stops matching the keyword inside the bounds, a page of 10 at a time.</summary>
        public bool SearchInBound(PoiBoundSearchOption option) =>
            Deliver(Page(BusData.Stops.Where(s => BusData.StopMatches(s, option.keyword) && option.bound.Contains(s.Location))
                .Select(BusData.ToPoi).ToList(), option.pageNum, DefaultPageCapacity));

        /// <summary>The detail of a stop by its uid.</summary>
        public bool SearchPoiDetail(PoiDetailSearchOption option)
        {
            // A found stop gives a detail result carrying only its error code, with no name,
            // address or location set; the SDK's detail result fills those in.
            var result = BusData.Stops.Any(s => s.Uid == option.uid)
                ? new PoiDetailResult()
                : new PoiDetailResult { Error = SearchResult.ERRORNO.ResultNotFound };
            Device.Post(() => listener?.OnGetPoiDetailResult(result));
            return true;
        }

        /// <summary>Results still on their way are no longer delivered.</summary>
        public void Destroy() => listener = null;

        static PoiResult Page(List<PoiInfo> found, int pageNum, int pageCapacity)
        {
            var page = found.Skip(pageNum * pageCapacity).Take(pageCapacity).ToList();
            return page.Count == 0
                ? new PoiResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new PoiResult { AllPoi = page, TotalPoiNum = found.Count };
        }

        bool Deliver(PoiResult result)
        {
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

        BusLineSearch() { }
        public static BusLineSearch NewInstance() => new BusLineSearch();

        public void SetOnGetBusLineSearchResultListener(IOnGetBusLineSearchResultListener listener) => this.listener = listener;

        /// <summary>The stations of the line with that uid, in the city.</summary>
        public bool SearchBusLine(BusLineSearchOption option)
        {
            var line = BusData.InCity(option.city) ? BusData.Lines.FirstOrDefault(l => l.Uid == option.uid) : null;
            // Each station gets only its name as Title and its Location stays null, whereas the
            // SDK's bus stations also carry their location.
            var result = line == null
                ? new BusLineResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new BusLineResult { Stations = line.Stations.Select(s => new BusLineResult.BusStation { Title = s.Name }).ToList<BusLineResult.BusStation>() };
            Device.Post(() => listener?.OnGetBusLineResult(result));
            return true;
        }

        /// <summary>Results still on their way are no longer delivered.</summary>
        public void Destroy() => listener = null;
    }
}
