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
    /// <summary>
    /// Answers GET requests by finding the first StubData city equal to the location query and
    /// serializing its time and events, or empty ones when no city matches.
    /// </summary>
    public static class TrafficEventApi
    {
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

        /// <summary>GET /telematics/v3/trafficEvent?location=&lt;city&gt;&amp;output=json&amp;ak=…</summary>
        public static void Map(IEndpointRouteBuilder routes)
        {
            routes.MapGet("/telematics/v3/trafficEvent", (HttpContext context) =>
                Results.Text(Answer(context.Request.Query["location"]), "application/json; charset=utf-8"));
        }

        /// <summary>Baidu's answer for the city: {"error":0,"status":"success","currentCity":…,"dataTime":…,"results":[…]}.</summary>
        public static string Answer(string city)
        {
            CityEvents events = StubData.TrafficEvents().FirstOrDefault(c => c.City == city);
            return JsonSerializer.Serialize(new
            {
                error = 0,
                status = "success",
                currentCity = city,
                dataTime = events != null ? events.DataTime : string.Empty,
                results = events != null ? events.Events : new List<TrafficEvent>(),
            }, json);
        }
    }
}
