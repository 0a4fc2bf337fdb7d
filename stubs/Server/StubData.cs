// Stand-in for the databases behind the app's servers: reads the data files of stubs/data
// (copied to <output>/data) that every answer of the servers' replacement is computed from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ChangningTraffic.Server
{
    /// <summary>The data files the server answers from, read afresh on each call.</summary>
    public static class StubData
    {
        /// <summary>Folder of the data files; by default data/ beside the server's assembly.</summary>
        public static string Directory = Path.Combine(AppContext.BaseDirectory, "data");

        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
        };

        static T Read<T>(string file)
        {
            string path = Path.Combine(Directory, file);
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path), options);
        }

        public static List<ParkingLot> Lots() => Read<ParkingFile>("parking.json").Lots ?? new List<ParkingLot>();
        public static List<BikeSpot> Bikes() => Read<BikeFile>("bikes.json").Spots ?? new List<BikeSpot>();
        public static List<Board> Boards() => Read<BoardFile>("boards.json").Boards ?? new List<Board>();
        public static List<CityEvents> TrafficEvents() => Read<TrafficFile>("trafficevents.json").Cities ?? new List<CityEvents>();
        public static BusLineFile BusLines() => Read<BusLineFile>("buslines.json");

        /// <summary>Folder of the board pictures served at /boards/.</summary>
        public static string BoardPictures => Path.Combine(Directory, "boards");
    }

    public class ParkingFile { public List<ParkingLot> Lots { get; set; } }

    /// <summary>A parking lot: ParkInfo's fields plus its kind (shop, road, unit) and whether it is rented off-peak.</summary>
    public class ParkingLot
    {
        public string Id { get; set; }
        public string ParkNo { get; set; }
        public string ParkName { get; set; }
        public string ParkAddr { get; set; }
        public string Kind { get; set; }
        public bool Rentable { get; set; }
        public string District { get; set; }
        public string Fee { get; set; }
        public string LXPhone { get; set; }
        public string OpenTime { get; set; }
        public string OpenNTime { get; set; }
        public string Remark { get; set; }
        public int CurNum { get; set; }
        public int SignNum { get; set; }
        public int TotalNum { get; set; }
        public string Lat { get; set; }
        public string Lng { get; set; }
    }

    public class BikeFile { public List<BikeSpot> Spots { get; set; } }

    /// <summary>A public-bike spot, BikeInfo's fields (gpsx = latitude, gpsy = longitude).</summary>
    public class BikeSpot
    {
        public string netNo { get; set; }
        public string netGuid { get; set; }
        public string netName { get; set; }
        public string address { get; set; }
        public string bicycleNum { get; set; }
        public string bicycleCapacity { get; set; }
        public string gpsx { get; set; }
        public string gpsy { get; set; }
        public string netStatus { get; set; }
        public string netType { get; set; }
        public string openDate { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string district { get; set; }
        public string townStreet { get; set; }
        public string trafficInfo { get; set; }
        public string baseAttach1 { get; set; }
    }

    public class BoardFile { public List<Board> Boards { get; set; } }

    /// <summary>A community board: its code, position and picture file (null: none).</summary>
    public class Board
    {
        public string Code { get; set; }
        public string Lat { get; set; }
        public string Lng { get; set; }
        public string Picture { get; set; }
    }

    public class TrafficFile { public List<CityEvents> Cities { get; set; } }

    public class CityEvents
    {
        public string City { get; set; }
        public string DataTime { get; set; }
        public List<TrafficEvent> Events { get; set; }
    }

    /// <summary>One traffic event as Baidu's API gives it.</summary>
    public class TrafficEvent
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public EventLocation location { get; set; }
        public string type { get; set; }
    }

    public class EventLocation
    {
        public string lng { get; set; }
        public string lat { get; set; }
    }

    public class BusLineFile
    {
        public string City { get; set; }
        public List<BusLine> Lines { get; set; }
    }

    /// <summary>A bus line of buslines.json: times, stations in order (direction 0) and vehicle positions.</summary>
    public class BusLine
    {
        public string Name { get; set; }
        public string Uid { get; set; }
        [JsonPropertyName("line_id")] public string LineId { get; set; }
        [JsonPropertyName("start_earlytime")] public string StartEarlyTime { get; set; }
        [JsonPropertyName("start_latetime")] public string StartLateTime { get; set; }
        [JsonPropertyName("end_earlytime")] public string EndEarlyTime { get; set; }
        [JsonPropertyName("end_latetime")] public string EndLateTime { get; set; }
        public List<Station> Stations { get; set; }
        public List<Vehicle> Vehicles { get; set; }
    }

    public class Station
    {
        public string Name { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    public class Vehicle
    {
        public string Terminal { get; set; }
        public string Direction { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}
