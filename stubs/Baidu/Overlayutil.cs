// Replacement of Baidu's overlayutil sample code (com.baidu.mapapi.overlayutil), which apps copy into their own
// source: OverlayManager, and the driving-route overlay under the app's spelling DrivingRouteOvelray.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Route;

namespace Com.Baidu.Mapapi.Overlayutil
{
    /// <summary>Puts a group of overlays on the map, takes them off, and fits the map to them.</summary>
    public abstract class OverlayManager : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
    {
        protected BaiduMap mBaiduMap;
        protected readonly List<Overlay> mOverlayList = new List<Overlay>();

        protected OverlayManager(BaiduMap baiduMap)
        {
            mBaiduMap = baiduMap ?? throw new ArgumentNullException(nameof(baiduMap));
        }

        /// <summary>The overlays this manager draws.</summary>
        public abstract IList<OverlayOptions> GetOverlayOptions();

        public abstract bool OnMarkerClick(Marker marker);

        public void AddToMap()
        {
            RemoveFromMap();
            foreach (var options in GetOverlayOptions())
                mOverlayList.Add(mBaiduMap.AddOverlay(options));
        }

        public void RemoveFromMap()
        {
            foreach (var overlay in mOverlayList) overlay.Remove();
            mOverlayList.Clear();
        }

        /// <summary>Sets the map status so that all the overlays (markers and line points) are in view.</summary>
        public void ZoomToSpan()
        {
            var points = mOverlayList.OfType<Marker>().Select(m => m.Position)
                .Concat(mOverlayList.OfType<Polyline>().SelectMany(l => l.Points)).ToList();
            if (points.Count == 0) return;
            var builder = new LatLngBounds.Builder();
            foreach (var point in points) builder.Include(point);
            mBaiduMap.SetMapStatus(MapStatusUpdateFactory.NewLatLngBounds(builder.Build()));
        }
    }

    /// <summary>Draws a driving route: start marker, end marker, and the route as one line.</summary>
    public class DrivingRouteOvelray : OverlayManager
    {
        DrivingRouteLine mRouteLine;

        public DrivingRouteOvelray(BaiduMap baiduMap) : base(baiduMap) { }

        public void SetData(DrivingRouteLine line) => mRouteLine = line;

        /// <summary>The start marker's picture; null for the default (Icon_start.png).</summary>
        public virtual BitmapDescriptor GetStartMarker() => null;

        /// <summary>The end marker's picture; null for the default (Icon_end.png).</summary>
        public virtual BitmapDescriptor GetTerminalMarker() => null;

        public override IList<OverlayOptions> GetOverlayOptions()
        {
            var options = new List<OverlayOptions>();
            if (mRouteLine == null) return options;
            if (mRouteLine.Starting?.Location != null)
                options.Add(new MarkerOptions().InvokePosition(mRouteLine.Starting.Location)
                    .InvokeIcon(GetStartMarker() ?? BitmapDescriptorFactory.FromAssetWithDpi("Icon_start.png")));
            if (mRouteLine.Terminal?.Location != null)
                options.Add(new MarkerOptions().InvokePosition(mRouteLine.Terminal.Location)
                    .InvokeIcon(GetTerminalMarker() ?? BitmapDescriptorFactory.FromAssetWithDpi("Icon_end.png")));
            var points = new List<LatLng>();
            foreach (var step in mRouteLine.AllStep ?? new List<DrivingRouteLine.DrivingStep>())
                foreach (var point in step.WayPoints ?? new List<LatLng>())
                    if (points.Count == 0 || points[^1].Latitude != point.Latitude || points[^1].Longitude != point.Longitude)
                        points.Add(point);
            if (points.Count >= 2)
                options.Add(new PolylineOptions().InvokePoints(points));
            return options;
        }

        /// <summary>The route's own markers are handled here (nothing more to do); others are not.</summary>
        public override bool OnMarkerClick(Marker marker) => mOverlayList.Contains(marker);
    }
}
