// Replacement of Baidu's overlayutil sample code (com.baidu.mapapi.overlayutil), which apps copy into their own
// source: OverlayManager, and the driving-route overlay under the app's spelling DrivingRouteOvelray.
using System.Collections.Generic;
using System.Linq;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Route;

namespace Com.Baidu.Mapapi.Overlayutil
{
    /// <summary>Puts a group of overlays on the map and fits the map to them.</summary>
    public abstract class OverlayManager : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
    {
        readonly BaiduMap map;
        readonly List<Overlay> overlays = new List<Overlay>();

        protected OverlayManager(BaiduMap baiduMap) { map = baiduMap; }

        /// <summary>The overlays this manager draws.</summary>
        public abstract IList<OverlayOptions> GetOverlayOptions();

        /// <summary>A tapped route marker needs nothing more; the tap is handled.</summary>
        public bool OnMarkerClick(Marker marker) => true;

        public void AddToMap()
        {
            foreach (var options in GetOverlayOptions())
                overlays.Add(map.AddOverlay(options));
        }

        /// <summary>Sets the map status so that all the markers are in view.</summary>
        public void ZoomToSpan()
        {
            var builder = new LatLngBounds.Builder();
            foreach (var marker in overlays.OfType<Marker>()) builder.Include(marker.Position);
            map.SetMapStatus(MapStatusUpdateFactory.NewLatLngBounds(builder.Build()));
        }
    }

    /// <summary>Draws a driving route: start marker (Icon_start.png), end marker (Icon_end.png), and the route as one line.</summary>
    public class DrivingRouteOvelray : OverlayManager
    {
        DrivingRouteLine mRouteLine;

        public DrivingRouteOvelray(BaiduMap baiduMap) : base(baiduMap) { }

        public void SetData(DrivingRouteLine line) => mRouteLine = line;

        public override IList<OverlayOptions> GetOverlayOptions() => new List<OverlayOptions>
        {
            new MarkerOptions().InvokePosition(mRouteLine.Starting.Location).InvokeIcon(BitmapDescriptorFactory.FromAssetWithDpi("Icon_start.png")),
            new MarkerOptions().InvokePosition(mRouteLine.Terminal.Location).InvokeIcon(BitmapDescriptorFactory.FromAssetWithDpi("Icon_end.png")),
            new PolylineOptions().InvokePoints(mRouteLine.AllStep.SelectMany(step => step.WayPoints).ToList()),
        };
    }
}
