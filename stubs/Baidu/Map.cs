// Stand-in of the Baidu Map SDK's Com.Baidu.Mapapi.Map as Xamarin binds it. The map is a renderer that is not
// rebuilt: it keeps its status (centre, zoom, zoom limits), traffic layer, overlays, info window and listeners,
// projects with Web Mercator, and offers the phone host device-facing members to print it and tap it.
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
        public SupportMapFragment() { }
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

        public interface IOnMapClickListener
        {
            void OnMapClick(LatLng point);
            bool OnMapPoiClick(MapPoi poi);
        }

        /// <summary>Size of the map view in pixels (a phone screen).</summary>
        internal const int ViewWidth = 1080, ViewHeight = 1920;

        readonly List<Overlay> overlays = new List<Overlay>();
        IOnMarkerClickListener markerClickListener;
        IOnMapClickListener mapClickListener;

        internal BaiduMap() { }

        /// <summary>The SDK's default status: Beijing (Tiananmen), zoom 12.</summary>
        public MapStatus MapStatus { get; private set; } = new MapStatus(new LatLng(39.914935, 116.403119), 12);
        public float MaxZoomLevel { get; private set; } = 21;
        public float MinZoomLevel { get; private set; } = 3;
        public bool TrafficEnabled { get; set; }
        public Projection Projection => new Projection(this);

        public void SetMapStatus(MapStatusUpdate update)
        {
            if (update == null) return;
            var next = update.Apply(this);
            MapStatus = new MapStatus(next.Target, Math.Clamp(next.Zoom, MinZoomLevel, MaxZoomLevel));
        }

        /// <summary>No animation on this screen: the end status is applied at once.</summary>
        public void AnimateMapStatus(MapStatusUpdate update) => SetMapStatus(update);

        /// <summary>Limits the zoom to min–max (within the SDK's 3–21) and clamps the current zoom; as the SDK, max below min is ignored.</summary>
        public void SetMaxAndMinZoomLevel(float max, float min)
        {
            if (max < min) return;
            MaxZoomLevel = Math.Clamp(max, 3, 21);
            MinZoomLevel = Math.Clamp(min, 3, 21);
            MapStatus = new MapStatus(MapStatus.Target, Math.Clamp(MapStatus.Zoom, MinZoomLevel, MaxZoomLevel));
        }

        public Overlay AddOverlay(OverlayOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            var overlay = options.Create();
            overlay.map = this;
            overlays.Add(overlay);
            return overlay;
        }

        internal void Remove(Overlay overlay) => overlays.Remove(overlay);

        /// <summary>Removes every overlay and the info window.</summary>
        public void Clear()
        {
            foreach (var overlay in overlays) overlay.map = null;
            overlays.Clear();
            ShownInfoWindow = null;
        }

        public void ShowInfoWindow(InfoWindow infoWindow) => ShownInfoWindow = infoWindow;
        public void HideInfoWindow() => ShownInfoWindow = null;
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => mapClickListener = listener;

        // ---- Device-facing (the phone host and tests; not part of the SDK) ----

        /// <summary>The overlays on the map, in the order they were added.</summary>
        public IReadOnlyList<Overlay> Overlays => overlays.ToArray();

        /// <summary>The markers on the map; TapMarker's index counts in this list.</summary>
        public IReadOnlyList<Marker> Markers => overlays.OfType<Marker>().ToArray();

        /// <summary>The info window shown, or null.</summary>
        public InfoWindow ShownInfoWindow { get; private set; }

        /// <summary>Taps the marker at index (among the markers on the map): the marker-click listener gets it.</summary>
        public void TapMarker(int index)
        {
            var markers = Markers;
            if (index < 0 || index >= markers.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"no marker {index}: the map has {markers.Count} marker(s)");
            markerClickListener?.OnMarkerClick(markers[index]);
        }

        /// <summary>Taps the info window shown: its click listener (if any) is called.</summary>
        public void TapInfoWindow()
        {
            var window = ShownInfoWindow ?? throw new InvalidOperationException("no info window is shown");
            window.listener?.OnInfoWindowClick();
        }

        /// <summary>Taps the map at its centre: the map-click listener gets the point.</summary>
        public void TapMap()
        {
            var centre = MapStatus.Target;
            mapClickListener?.OnMapClick(new LatLng(centre.Latitude, centre.Longitude));
        }

        /// <summary>The map as the phone shows it: status and traffic, markers, routes, the info window.</summary>
        public string Describe()
        {
            var text = new StringBuilder();
            text.Append($"map centre {Num(MapStatus.Target.Latitude)},{Num(MapStatus.Target.Longitude)} zoom {Num(MapStatus.Zoom)} traffic {(TrafficEnabled ? "on" : "off")}");
            int index = 0;
            foreach (var marker in overlays.OfType<Marker>())
                text.Append($"\nmarker {index++} {marker.Icon?.Name ?? "none"} \"{OneLine(marker.Title)}\"");
            foreach (var line in overlays.OfType<Polyline>())
                text.Append($"\nroute {line.Points.Count} points");
            if (ShownInfoWindow != null)
                text.Append("\ninfo window: ").Append(ViewText(ShownInfoWindow.View));
            return text.ToString();
        }

        static string Num(double value) => value.ToString("0.######", CultureInfo.InvariantCulture);

        /// <summary>Line breaks inside a text are shown as \n so each item keeps one line.</summary>
        static string OneLine(string text) => (text ?? "").Replace("\r", "").Replace("\n", "\\n");

        static string ViewText(View view)
        {
            switch (view)
            {
                case null: return "";
                case Android.Widget.TextView text: return OneLine(text.Text);
                case Android.Widget.ImageView _: return "image";
                default: return view.GetType().Name;
            }
        }
    }

    /// <summary>Web Mercator metres, as the SDK's projection works in; at zoom 18 one pixel is one metre.</summary>
    static class Mercator
    {
        const double Radius = 6378137;
        internal static double X(double longitude) => Radius * longitude * Math.PI / 180;
        internal static double Y(double latitude) => Radius * Math.Log(Math.Tan(Math.PI / 4 + latitude * Math.PI / 360));
        internal static double Longitude(double x) => x / Radius * 180 / Math.PI;
        internal static double Latitude(double y) => (2 * Math.Atan(Math.Exp(y / Radius)) - Math.PI / 2) * 180 / Math.PI;
        internal static double PixelsPerMetre(float zoom) => Math.Pow(2, zoom - 18);
    }

    /// <summary>A screen point that keeps the sub-pixel part of the projected position, so that a point projected
    /// to the screen and back (moved by whole pixels or not) lands exactly where it should.</summary>
    sealed class ScreenPoint : Point
    {
        internal double subX, subY;
        internal ScreenPoint(int x, int y) : base(x, y) { }
    }

    /// <summary>Screen pixels of the map view around its centre, linear in Mercator metres at the current zoom.</summary>
    public class Projection : Java.Lang.Object
    {
        readonly BaiduMap map;
        internal Projection(BaiduMap map) { this.map = map; }

        public Point ToScreenLocation(LatLng point)
        {
            var status = map.MapStatus;
            double scale = Mercator.PixelsPerMetre(status.Zoom);
            double x = BaiduMap.ViewWidth / 2.0 + (Mercator.X(point.Longitude) - Mercator.X(status.Target.Longitude)) * scale;
            double y = BaiduMap.ViewHeight / 2.0 - (Mercator.Y(point.Latitude) - Mercator.Y(status.Target.Latitude)) * scale;
            double roundX = Math.Round(x), roundY = Math.Round(y);
            return new ScreenPoint((int)roundX, (int)roundY) { subX = x - roundX, subY = y - roundY };
        }

        public LatLng FromScreenLocation(Point point)
        {
            var status = map.MapStatus;
            double scale = Mercator.PixelsPerMetre(status.Zoom);
            var sub = point as ScreenPoint;
            double x = Mercator.X(status.Target.Longitude) + (point.X + (sub?.subX ?? 0) - BaiduMap.ViewWidth / 2.0) / scale;
            double y = Mercator.Y(status.Target.Latitude) - (point.Y + (sub?.subY ?? 0) - BaiduMap.ViewHeight / 2.0) / scale;
            return new LatLng(Mercator.Latitude(y), Mercator.Longitude(x));
        }
    }

    public class MapStatus : Java.Lang.Object
    {
        internal MapStatus(LatLng target, float zoom) { Target = target; Zoom = zoom; }

        /// <summary>The centre; null in a built status that does not change it.</summary>
        public LatLng Target { get; }
        /// <summary>The zoom level; NaN in a built status that does not change it.</summary>
        public float Zoom { get; }

        public class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom = float.NaN;

            public Builder Target(LatLng target)
            {
                this.target = target == null ? null : new LatLng(target.Latitude, target.Longitude);
                return this;
            }

            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }
            public MapStatus Build() => new MapStatus(target, zoom);
        }
    }

    public class MapStatusUpdate : Java.Lang.Object
    {
        readonly Func<MapStatus, MapStatus> apply;
        internal MapStatusUpdate(Func<MapStatus, MapStatus> apply) { this.apply = apply; }
        internal MapStatus Apply(BaiduMap map) => apply(map.MapStatus);
    }

    public class MapStatusUpdateFactory : Java.Lang.Object
    {
        /// <summary>Changes what the status sets (centre, zoom) and keeps the rest.</summary>
        public static MapStatusUpdate NewMapStatus(MapStatus status) =>
            new MapStatusUpdate(current => new MapStatus(status.Target ?? current.Target, float.IsNaN(status.Zoom) ? current.Zoom : status.Zoom));

        public static MapStatusUpdate NewLatLng(LatLng target) =>
            new MapStatusUpdate(current => new MapStatus(new LatLng(target.Latitude, target.Longitude), current.Zoom));

        /// <summary>Centres on the bounds at the largest whole zoom that shows them all in the map view.</summary>
        public static MapStatusUpdate NewLatLngBounds(LatLngBounds bounds) =>
            new MapStatusUpdate(current =>
            {
                double width = Mercator.X(bounds.Northeast.Longitude) - Mercator.X(bounds.Southwest.Longitude);
                double height = Mercator.Y(bounds.Northeast.Latitude) - Mercator.Y(bounds.Southwest.Latitude);
                float zoom = current.Zoom;
                if (width > 0 || height > 0)
                    zoom = (float)Math.Floor(18 - Math.Log2(Math.Max(width / BaiduMap.ViewWidth, height / BaiduMap.ViewHeight)));
                return new MapStatus(bounds.Center, zoom);
            });
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        readonly int resourceId;
        readonly string assetName;
        internal BitmapDescriptor(int resourceId, string assetName) { this.resourceId = resourceId; this.assetName = assetName; }

        /// <summary>Device-facing: the picture's name (the drawable's resource name, or the asset's file name).</summary>
        public string Name => assetName ?? Device.ResourceName("Drawable", resourceId) ?? resourceId.ToString(CultureInfo.InvariantCulture);
    }

    public class BitmapDescriptorFactory : Java.Lang.Object
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId, null);
        public static BitmapDescriptor FromAssetWithDpi(string assetName) => new BitmapDescriptor(0, assetName);
    }

    public abstract class Overlay : Java.Lang.Object
    {
        internal BaiduMap map;

        public void Remove()
        {
            map?.Remove(this);
            map = null;
        }
    }

    public class Marker : Overlay
    {
        LatLng position;
        internal Marker() { }

        /// <summary>The marker's own point: changing its Latitude/Longitude moves the marker.</summary>
        public LatLng Position
        {
            get => position;
            set => position = value == null ? throw new ArgumentNullException(nameof(value)) : new LatLng(value.Latitude, value.Longitude);
        }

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

        internal override Overlay Create()
        {
            if (position == null) throw new ArgumentException("when you add marker, you must set the position");
            if (icon == null) throw new ArgumentException("when you add marker, you must set the icon");
            return new Marker { Position = position, Icon = icon };
        }
    }

    public class PolylineOptions : OverlayOptions
    {
        List<LatLng> points;

        public PolylineOptions InvokePoints(IList<LatLng> points)
        {
            if (points == null || points.Count < 2) throw new ArgumentException("when you add polyline, you must at least supply 2 points");
            this.points = points.Select(p => new LatLng(p.Latitude, p.Longitude)).ToList();
            return this;
        }

        internal override Overlay Create()
        {
            if (points == null) throw new ArgumentException("when you add polyline, you must set the points");
            return new Polyline { Points = points.AsReadOnly() };
        }
    }

    public class InfoWindow : Java.Lang.Object
    {
        public interface IOnInfoWindowClickListener { void OnInfoWindowClick(); }

        internal readonly IOnInfoWindowClickListener listener;

        public InfoWindow(View view, LatLng position, IOnInfoWindowClickListener listener)
        {
            View = view;
            Position = position == null ? null : new LatLng(position.Latitude, position.Longitude);
            this.listener = listener;
        }

        /// <summary>Device-facing: the view shown.</summary>
        public View View { get; }
        /// <summary>Device-facing: where it is shown.</summary>
        public LatLng Position { get; }
    }
}
