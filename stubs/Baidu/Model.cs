// Stand-in of the Baidu Map SDK's Com.Baidu.Mapapi.Model (LatLng, LatLngBounds) as Xamarin binds it.
using System;

namespace Com.Baidu.Mapapi.Model
{
    /// <summary>A geographic point. Latitude/Longitude are settable (the app moves a marker's position through them).</summary>
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>The smallest rectangle holding the points given to its Builder.</summary>
    public class LatLngBounds : Java.Lang.Object
    {
        LatLngBounds(LatLng northeast, LatLng southwest) { Northeast = northeast; Southwest = southwest; }
        public LatLng Northeast { get; }
        public LatLng Southwest { get; }

        public bool Contains(LatLng point) =>
            point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude
            && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

        public class Builder : Java.Lang.Object
        {
            double north = double.NegativeInfinity, south = double.PositiveInfinity,
                   east = double.NegativeInfinity, west = double.PositiveInfinity;

            public Builder Include(LatLng point)
            {
                north = Math.Max(north, point.Latitude); south = Math.Min(south, point.Latitude);
                east = Math.Max(east, point.Longitude); west = Math.Min(west, point.Longitude);
                return this;
            }

            public LatLngBounds Build() => new LatLngBounds(new LatLng(north, east), new LatLng(south, west));
        }
    }
}
