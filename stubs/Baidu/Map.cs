// Stand-in of the Baidu Map SDK's Com.Baidu.Mapapi.Map as Xamarin binds it. The map is a renderer that is not
// rebuilt: it keeps its status (centre, zoom, zoom limits), traffic layer, overlays, info window and listeners,
// projects linearly, and offers the phone host device-facing members to print it and tap it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.Graphics;
using Android.Host;
using Android.Views;
using Com.Baidu.Mapapi.Model;

namespace Com.Baidu.Mapapi.Map
{
    /// <summary>The map fragment of &lt;fragment class="com.baidu.mapapi.map.SupportMapFragment"&gt;.</summary>
    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        public BaiduMap BaiduMap { get; } = new BaiduMap();

        /// <summary>Device-facing: the map as the phone shows it.</summary>
        public override string Describe() => BaiduMap.Describe();
    }

    public class MapView : View
    {
        public MapView(Android.Content.Context context) : base(context) { }
    }

    public class MapPoi : Java.Lang.Object { }

    public class BaiduMap : Java.Lang.Object
    {
        public interface IOnMarkerClickListener { bool OnMarkerClick(Marker marker); }

        public interface IOnMapClickListener { void OnMapClick(LatLng point); }

        /// <summary>Size of the map view in pixels (a phone screen).</summary>
        internal const int ViewWidth = 1080, ViewHeight = 1920;

        /// <summary>Screen pixels per degree at a zoom level: at zoom 18 a pixel is about a metre (a degree about 111,319 m).</summary>
        internal static double PixelsPerDegree(float zoom) => Math.Pow(2, zoom - 18) * 111319.49;

        readonly List<Overlay> overlays = new List<Overlay>();
        IOnMarkerClickListener markerClickListener;
        IOnMapClickListener mapClickListener;
        InfoWindow infoWindow;

        internal BaiduMap() { }

        /// <summary>The SDK's default status: Beijing (Tiananmen), zoom 12.</summary>
        public MapStatus MapStatus { get; private set; } = new MapStatus(new LatLng(39.914935, 116.403119), 12);
        public float MaxZoomLevel { get; private set; } = 21;
        public float MinZoomLevel { get; private set; } = 3;
        public bool TrafficEnabled { get; set; }
        public Projection Projection => new Projection(this);

        public void SetMapStatus(MapStatusUpdate update) =>
            MapStatus = new MapStatus(update.target, Math.Clamp(update.zoom ?? MapStatus.Zoom, MinZoomLevel, MaxZoomLevel));

        /// <summary>No animation on this screen: the end status is applied at once.</summary>
        public void AnimateMapStatus(MapStatusUpdate update) => SetMapStatus(update);

        /// <summary>Limits the zoom to min–max and clamps the current zoom.</summary>
        public void SetMaxAndMinZoomLevel(float max, float min)
        {
            MaxZoomLevel = max;
            MinZoomLevel = min;
            MapStatus = new MapStatus(MapStatus.Target, Math.Clamp(MapStatus.Zoom, min, max));
        }

        public Overlay AddOverlay(OverlayOptions options)
        {
            var overlay = options.Create();
            overlays.Add(overlay);
            return overlay;
        }

        /// <summary>Removes every overlay and the info window.</summary>
        public void Clear()
        {
            overlays.Clear();
            infoWindow = null;
        }

        public void ShowInfoWindow(InfoWindow infoWindow) => this.infoWindow = infoWindow;
        public void HideInfoWindow() => infoWindow = null;
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => mapClickListener = listener;

        // ---- Device-facing (the phone host and tests; not part of the SDK) ----

        /// <summary>The markers on the map, in the order they were added; TapMarker's index counts in this list.</summary>
        public IReadOnlyList<Marker> Markers => overlays.OfType<Marker>().ToArray();

        /// <summary>Taps the marker at index (among the markers on the map): the marker-click listener gets it.</summary>
        public void TapMarker(int index) => markerClickListener?.OnMarkerClick(Markers[index]);

        /// <summary>Taps the info window shown, if any: its click listener (if any) is called.</summary>
        public void TapInfoWindow() => infoWindow?.listener?.OnInfoWindowClick();

        /// <summary>Taps the map at its centre: the map-click listener gets the point.</summary>
        public void TapMap() => mapClickListener?.OnMapClick(MapStatus.Target);

        /// <summary>The map as the phone shows it: status and traffic, markers, routes, the info window.</summary>
        internal string Describe()
        {
            var text = new StringBuilder();
            text.Append($"map centre {Num(MapStatus.Target.Latitude)},{Num(MapStatus.Target.Longitude)} zoom {Num(MapStatus.Zoom)} traffic {(TrafficEnabled ? "on" : "off")}");
            int index = 0;
            foreach (var marker in overlays.OfType<Marker>())
                text.Append($"\nmarker {index++} {marker.Icon.Name} \"{OneLine(marker.Title)}\"");
            foreach (var line in overlays.OfType<Polyline>())
                text.Append($"\nroute {line.Points.Count} points");
            if (infoWindow != null)
                text.Append("\ninfo window: ").Append(OneLine((infoWindow.view as Android.Widget.TextView)?.Text));
            return text.ToString();
        }

        static string Num(double value) => value.ToString("0.######", CultureInfo.InvariantCulture);

        /// <summary>Line breaks inside a text are shown as \n so each item keeps one line.</summary>
        static string OneLine(string text) => (text ?? "").Replace("\n", "\\n");
    }

    /// <summary>Screen pixels of the map view around its centre, linear in latitude and longitude at the current zoom.</summary>
    public class Projection : Java.Lang.Object
    {
        readonly MapStatus status;
        internal Projection(BaiduMap map) { status = map.MapStatus; }

        public Point ToScreenLocation(LatLng point)
        {
            double scale = BaiduMap.PixelsPerDegree(status.Zoom);
            return new Point((int)Math.Round(BaiduMap.ViewWidth / 2.0 + (point.Longitude - status.Target.Longitude) * scale),
                             (int)Math.Round(BaiduMap.ViewHeight / 2.0 - (point.Latitude - status.Target.Latitude) * scale));
        }

        public LatLng FromScreenLocation(Point point)
        {
            double scale = BaiduMap.PixelsPerDegree(status.Zoom);
            return new LatLng(status.Target.Latitude - (point.Y - BaiduMap.ViewHeight / 2.0) / scale,
                              status.Target.Longitude + (point.X - BaiduMap.ViewWidth / 2.0) / scale);
        }
    }

    public class MapStatus : Java.Lang.Object
    {
        internal MapStatus(LatLng target, float zoom) { Target = target; Zoom = zoom; }

        public LatLng Target { get; }
        public float Zoom { get; }

        public class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom;

            public Builder Target(LatLng target) { this.target = target; return this; }
            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }
            public MapStatus Build() => new MapStatus(target, zoom);
        }
    }

    /// <summary>The new centre, and the new zoom (null: the zoom stays).</summary>
    public class MapStatusUpdate : Java.Lang.Object
    {
        internal readonly LatLng target;
        internal readonly float? zoom;
        internal MapStatusUpdate(LatLng target, float? zoom) { this.target = target; this.zoom = zoom; }
    }

    public class MapStatusUpdateFactory : Java.Lang.Object
    {
        public static MapStatusUpdate NewMapStatus(MapStatus status) => new MapStatusUpdate(status.Target, status.Zoom);

        public static MapStatusUpdate NewLatLng(LatLng target) => new MapStatusUpdate(target, null);

        /// <summary>Centres on the bounds at the largest whole zoom that shows them all in the map view.</summary>
        public static MapStatusUpdate NewLatLngBounds(LatLngBounds bounds)
        {
            LatLng ne = bounds.Northeast, sw = bounds.Southwest;
            double fit = Math.Min(BaiduMap.ViewWidth / (ne.Longitude - sw.Longitude), BaiduMap.ViewHeight / (ne.Latitude - sw.Latitude));
            return new MapStatusUpdate(new LatLng((ne.Latitude + sw.Latitude) / 2, (ne.Longitude + sw.Longitude) / 2),
                (float)Math.Floor(18 + Math.Log2(fit / BaiduMap.PixelsPerDegree(18))));
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        readonly int resourceId;
        readonly string assetName;
        internal BitmapDescriptor(int resourceId, string assetName) { this.resourceId = resourceId; this.assetName = assetName; }

        /// <summary>Device-facing: the picture's name (the drawable's resource name, or the asset's file name).</summary>
        internal string Name => assetName ?? Device.ResourceName("Drawable", resourceId);
    }

    public class BitmapDescriptorFactory : Java.Lang.Object
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId, null);
        public static BitmapDescriptor FromAssetWithDpi(string assetName) => new BitmapDescriptor(0, assetName);
    }

    public abstract class Overlay : Java.Lang.Object { }

    public class Marker : Overlay
    {
        internal Marker() { }

        /// <summary>The marker's own point: changing its Latitude/Longitude moves the marker.</summary>
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public BitmapDescriptor Icon { get; set; }
    }

    public class Polyline : Overlay
    {
        internal Polyline() { }
        public IList<LatLng> Points { get; internal set; }
    }

    public abstract class OverlayOptions : Java.Lang.Object
    {
        internal abstract Overlay Create();
    }

    public class MarkerOptions : OverlayOptions
    {
        LatLng position;
        BitmapDescriptor icon;

        public MarkerOptions InvokePosition(LatLng position) { this.position = position; return this; }
        public MarkerOptions InvokeIcon(BitmapDescriptor icon) { this.icon = icon; return this; }

        internal override Overlay Create() => new Marker { Position = new LatLng(position.Latitude, position.Longitude), Icon = icon };
    }

    public class PolylineOptions : OverlayOptions
    {
        IList<LatLng> points;

        public PolylineOptions InvokePoints(IList<LatLng> points) { this.points = points; return this; }

        internal override Overlay Create() => new Polyline { Points = points };
    }

    public class InfoWindow : Java.Lang.Object
    {
        public interface IOnInfoWindowClickListener { void OnInfoWindowClick(); }

        internal readonly View view;
        internal readonly IOnInfoWindowClickListener listener;

        public InfoWindow(View view, LatLng position, IOnInfoWindowClickListener listener)
        {
            this.view = view;
            this.listener = listener;
        }
    }
}
