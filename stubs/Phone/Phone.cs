// The phone: plays the user's part on the device stand-in (stubs/Android) — starts the app, takes one
// typed command a line (tap, type, item, marker, info, maptap, menu, back, start, gps, net) and prints
// the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Host;
using Android.Widget;
using Com.Baidu.Mapapi.Map;

namespace Phone
{
    public static class Phone
    {
        /// <summary>Starts the app as Android does, after the given device commands (e.g. "net off").</summary>
        public static string Boot(params string[] before)
        {
            Device.Reset();
            foreach (string command in before)
                Run(command);
            return Guard(() => Device.Start(Assembly.Load("BaiduMap300")));
        }

        /// <summary>Runs one typed command and returns the screen after it.</summary>
        public static string Run(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Device.Screen();
            string arg = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "tap":
                    return Guard(() => Device.Tap(View(arg)));
                case "type":
                    return Guard(() => Device.Type(View(words[1]), string.Join(" ", words.Skip(2))));
                case "item":
                    return Guard(() => Device.ItemClick(List(words[1]), int.Parse(words[2])));
                case "marker":
                    return Guard(() => Map().TapMarker(int.Parse(arg)));
                case "info":
                    return Guard(() => Map().TapInfoWindow());
                case "maptap":
                    return Guard(() => Map().TapMap());
                case "menu":
                    if (words.Length > 1)
                        return Guard(() => Device.SelectMenuItem(int.Parse(arg)));
                    string menu = string.Join(", ", Device.OpenMenu().Select(i => i.ItemId + " " + i.TitleFormatted));
                    return "menu: " + menu + Environment.NewLine + Device.Screen();
                case "back":
                    return Guard(Device.Back);
                case "start":
                    var extras = words.Skip(2).Select(w => w.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv.Length > 1 ? kv[1] : "");
                    return Guard(() => Device.StartActivity(words[1], extras));
                case "gps":
                    Device.GpsOn = arg != "off";
                    if (Device.GpsOn)
                    {
                        Device.GpsLatitude = double.Parse(words[1]);
                        Device.GpsLongitude = double.Parse(words[2]);
                    }
                    return Device.Screen();
                case "net":
                    Device.NetworkConnected = arg != "off";
                    return Device.Screen();
                default:
                    return "unknown command: " + words[0] + Environment.NewLine + Device.Screen();
            }
        }

        static Android.Views.View View(string idOrText)
        {
            return Device.Find(idOrText) ?? throw new NotOnScreen("no view on screen: " + idOrText);
        }

        /// <summary>A list by id name; "dialog" is the open dialog's list.</summary>
        static ListView List(string id)
        {
            if (id == "dialog")
                return Device.Views().OfType<ListView>().FirstOrDefault() ?? throw new NotOnScreen("no list in a dialog");
            return View(id) as ListView ?? throw new NotOnScreen("not a list: " + id);
        }

        static BaiduMap Map()
        {
            var fragment = Device.Fragments().OfType<SupportMapFragment>().FirstOrDefault();
            return fragment?.BaiduMap ?? throw new NotOnScreen("no map on screen");
        }

        /// <summary>What the user asked for is not on the screen.</summary>
        class NotOnScreen : Exception
        {
            public NotOnScreen(string message) : base(message) { }
        }

        /// <summary>Runs a user action; what the app throws ends it as a crash, as on the phone.</summary>
        static string Guard(Action action)
        {
            string crash = string.Empty;
            try
            {
                action();
                Device.RunQueue();
            }
            catch (NotOnScreen e)
            {
                crash = e.Message + Environment.NewLine;
            }
            catch (Exception e)
            {
                // Unlike Android, where an uncaught exception ends the app's process, the
                // exception is only reported here; the device keeps its state and later commands
                // still run.
                crash = "crash: " + e.GetType().Name + ": " + e.Message + Environment.NewLine;
            }
            return crash + Device.Screen();
        }
    }
}
