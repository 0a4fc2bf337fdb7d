// Stand-in for Baidu's traffic-event web API (http://api.map.baidu.com/telematics/v3/trafficEvent):
// the events of the city asked for, from trafficevents.json. The ak is not checked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ChangningTraffic.Server
{
    public static class TrafficEventApi
    {
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

        /// <summary>GET /telematics/v3/trafficEvent?location=&lt;city&gt;&amp;output=json&amp;ak=…</summary>
        public static void Map(IEndpointRouteBuilder routes)
        {
            routes.MapGet("/telematics/v3/trafficEvent", (HttpContext context) =>
                Results.Text(Answer(context.Request.Query["location"].ToString()), "application/json; charset=utf-8"));
        }

        /// <summary>
        /// Baidu's answer for the city: {"error":0,"status":"success","currentCity":…,"dataTime":…,"results":[…]}
        /// (a city without events: no results); no location: Baidu's parameter error.
        /// </summary>
        public static string Answer(string location)
        {
            string city = (location ?? string.Empty).Trim();
            if (city.Length == 0)
            {
                return JsonSerializer.Serialize(new { error = -2, status = "location error", currentCity = string.Empty, dataTime = string.Empty, results = new object[0] }, json);
            }
            string bare = Bare(city);
            CityEvents events = StubData.TrafficEvents().FirstOrDefault(c => Bare(c.City) == bare);
            return JsonSerializer.Serialize(new
            {
                error = 0,
                status = "success",
                currentCity = events != null ? events.City : city,
                dataTime = events != null ? events.DataTime : string.Empty,
                results = events != null && events.Events != null ? events.Events : new List<TrafficEvent>(),
            }, json);
        }

        /// <summary>"上海市" and "上海" name the same city.</summary>
        static string Bare(string city)
        {
            city = (city ?? string.Empty).Trim();
            return city.EndsWith("市") ? city.Substring(0, city.Length - 1) : city;
        }
    }
}
