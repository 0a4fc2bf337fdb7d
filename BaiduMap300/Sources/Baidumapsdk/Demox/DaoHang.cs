/*
 * Plans and draws a driving route on a Baidu map. OnCreate reads the start and end coordinates as
 * strings from intent extras. ConvertLocation turns the start point from GPS coordinates into the
 * map's system and stores it in curpoi. routepath then starts an asynchronous driving search with
 * curpoi as the origin. OnGetDrivingRouteResult receives the reply and draws the first route line
 * through MyDrivingRouteOverlay, which reads this activity's useDefaultIcon for its marker icons.
 * The search object lives from OnCreate until OnDestroy.
 */
namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V4.App;
    using Com.Baidu.Mapapi.Map;
    using Com.Baidu.Mapapi.Model;
    using Com.Baidu.Mapapi.Overlayutil;
    using Com.Baidu.Mapapi.Search.Core;
    using Com.Baidu.Mapapi.Search.Route;
    using Com.Baidu.Mapapi.Utils;
    using Android.Locations;
    using System;
    using System.Globalization;
    using Android.App;
    using Android.Widget;
    using Android.Content.PM;
    using RALVENEX.Baidumapsdk.demo;

    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, Label = "@string/RoutPlan", ScreenOrientation = ScreenOrientation.Sensor)]
    public class DaoHang : FragmentActivity, Com.Baidu.Mapapi.Map.BaiduMap.IOnMapClickListener, Com.Baidu.Mapapi.Search.Route.IOnGetRoutePlanResultListener
    {
        /// <summary>
        /// Starts at -2 and is set to -1 whenever a driving result draws successfully.
        /// </summary>
        private int nodeIndex = -2;

        /// <summary>
        /// Holds the first route line of the latest successful result and is cleared at the start
        /// of each routepath call.
        /// </summary>
        private RouteLine route = null;

        /// <summary>
        /// Read by MyDrivingRouteOverlay; while false, its marker methods return null.
        /// </summary>
        private bool useDefaultIcon = false;

        private OverlayManager routeOverlay = null;

        private BaiduMap mBaidumap = null;

        private RoutePlanSearch mSearch = null;

        /// <summary>
        /// 起始点
        /// </summary>
        private string startLat = string.Empty;

        /// <summary>
        /// Start longitude string, paired with startLat; both come from intent extras and may be
        /// null.
        /// </summary>
        private string startlnt = string.Empty;

        /// <summary>
        /// 终点
        /// </summary>
        private string endLat = string.Empty;

        /// <summary>
        /// End longitude string; routepath overwrites it together with endLat when endLat is empty.
        /// </summary>
        private string endlnt = string.Empty;

        /// <summary>
        /// Start point after coordinate conversion. It stays null when either start extra is
        /// missing.
        /// </summary>
        public LatLng curpoi;

        // --------------  V4 map家的START  ---------------
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = "路径导航";
            this.SetContentView(Resource.Layout.activity_main);
            // InitMap must follow SetContentView, because it looks up the map fragment in that
            // layout.
            InitMap();
            mSearch = RoutePlanSearch.NewInstance();
            // The listener is registered before routepath runs, so the driving result reaches this
            // activity.
            mSearch.SetOnGetRoutePlanResultListener(this);
            startLat = this.Intent.GetStringExtra("startLat");
            startlnt = this.Intent.GetStringExtra("startlnt");
            endLat = this.Intent.GetStringExtra("endLat");
            endlnt = this.Intent.GetStringExtra("endlnt");
            // ConvertLocation must run before routepath, which reads curpoi for the start node.
            ConvertLocation();
            routepath();

            ImageView imgview = FindViewById<ImageView>(Resource.Id.imgviewback);
            imgview.Click += new System.EventHandler(imgview_Click);
        }

        private void imgview_Click(object sender, System.EventArgs e)
        {
            this.Finish();
        }

        /// <summary>
        /// Takes the map from the layout's fragment and turns on the traffic layer. It centers the
        /// map on a fixed point at zoom 16 until a route result zooms to its own span.
        /// </summary>
        private void InitMap()
        {
            SupportMapFragment mMapFrag = SupportFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>();
            mBaidumap = mMapFrag.BaiduMap;
            mBaidumap.TrafficEnabled = true;
            //改变地图状态，设置地图的中心点
            LatLng cenpt = new LatLng(31.216266, 121.394874);
            MapStatus mMapStatus = new MapStatus.Builder().Target(cenpt).Zoom(16).Build();
            MapStatusUpdate mMapStatusUpdate = MapStatusUpdateFactory.NewMapStatus(mMapStatus);
            mBaidumap.SetMapStatus(mMapStatusUpdate);
        }

        /// <summary>
        /// Clears the map and the previous route, then starts the search. Missing start strings
        /// show a toast and return before any search is started.
        /// </summary>
        public void routepath()
        {
            route = null;
            mBaidumap.Clear();
            if (startLat == null || startLat == string.Empty || startlnt == null || startlnt == string.Empty)
            {
                Toast.MakeText(this, "抱歉，手机未开启GPS位置服务功能", ToastLength.Short).Show();
                return;
            }
            PlanNode stNode = PlanNode.WithLocation(curpoi);
            // Only endLat is checked; when it is null or empty, both end values are replaced by
            // the built-in coordinates.
            if (endLat == null || endLat == string.Empty)
            {
                endLat = "31.221422";
                endlnt = "121.391372";
            }
            // The strings are parsed with InvariantCulture, so "31.22" reads the same under any
            // device locale; a malformed string throws FormatException.
            PlanNode enNode = PlanNode.WithLocation(new LatLng(double.Parse(endLat, CultureInfo.InvariantCulture), double.Parse(endlnt, CultureInfo.InvariantCulture)));
            mSearch.DrivingSearch(new DrivingRoutePlanOption().From(stNode).To(enNode));
        }

        /// <summary>
        /// Returns early, leaving curpoi unchanged, when either start string is null or empty;
        /// otherwise it converts from GPS coordinates and stores the result in curpoi.
        /// </summary>
        public void ConvertLocation()
        {
            if (string.IsNullOrEmpty(startLat) || string.IsNullOrEmpty(startlnt))
            {
                return;
            }
            CoordinateConverter converter = new CoordinateConverter();
            converter.From(CoordinateConverter.CoordType.Gps);
            converter.Coord(new LatLng(double.Parse(startLat), double.Parse(startlnt)));
            LatLng latLng = converter.Convert();
            curpoi = latLng;
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        /// <summary>
        /// Any error or a null result shows a toast. A null result or an ambiguous address then
        /// returns without drawing. Only NoError reaches the overlay code.
        /// </summary>
        public void OnGetDrivingRouteResult(DrivingRouteResult result)
        {
            if (result == null || result.Error != SearchResult.ERRORNO.NoError)
            {
                Toast.MakeText(this, "抱歉，未找到结果", ToastLength.Short).Show();
                if (result == null)
                {
                    return;
                }
            }
            if (result.Error == SearchResult.ERRORNO.AmbiguousRoureAddr)
            {
                return;
            }
            if (result.Error == SearchResult.ERRORNO.NoError)
            {
                nodeIndex = -1;
                // Only the first returned route line is kept and drawn.
                route = result.RouteLines[0];
                DrivingRouteOvelray overlay = new MyDrivingRouteOverlay(this, mBaidumap);
                routeOverlay = overlay;
                // The overlay also becomes the marker click listener, so taps on route markers go
                // to it.
                this.mBaidumap.SetOnMarkerClickListener(overlay);
                overlay.SetData(result.RouteLines[0]);
                overlay.AddToMap();
                overlay.ZoomToSpan();
            }
        }

        /// <summary>
        /// Transit and walking callbacks do nothing; this class starts only driving searches.
        /// </summary>
        public void OnGetTransitRouteResult(TransitRouteResult p0)
        {
        }

        public void OnGetWalkingRouteResult(WalkingRouteResult p0)
        {
        }

        /// <summary>
        /// Any tap on the map closes an open info window.
        /// </summary>
        public void OnMapClick(Com.Baidu.Mapapi.Model.LatLng point)
        {
            mBaidumap.HideInfoWindow();
        }

        /// <summary>
        /// Returning false leaves POI taps unhandled by this listener.
        /// </summary>
        public bool OnMapPoiClick(Com.Baidu.Mapapi.Map.MapPoi poi)
        {
            return false;
        }

        //--------------  V4.map家的END  ---------------
        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnDestroy()
        {
            // mSearch is created in OnCreate, so it is released here before the base teardown.
            mSearch.Destroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Driving overlay that keeps a reference to the owning activity to read its useDefaultIcon
        /// flag.
        /// </summary>
        private class MyDrivingRouteOverlay : DrivingRouteOvelray
        {
            DaoHang routePlanDemo = null;

            public MyDrivingRouteOverlay(DaoHang routePlanDemo, BaiduMap baiduMap)
                : base(baiduMap)
            {
                this.routePlanDemo = routePlanDemo;
            }

            /// <summary>
            /// 覆盖物的起始marker
            /// </summary>
            public BitmapDescriptor GetStartMarker()
            {
                // With the flag set, this returns the route_start drawable; otherwise it returns
                // null.
                if (routePlanDemo.useDefaultIcon)
                {
                    return BitmapDescriptorFactory.FromResource(Resource.Drawable.route_start);
                }
                return null;
            }

            /// <summary>
            /// 覆盖物的终点marker
            /// </summary>
            public BitmapDescriptor GetTerminalMarker()
            {
                // Mirrors GetStartMarker but uses the route_end drawable.
                if (routePlanDemo.useDefaultIcon)
                {
                    return BitmapDescriptorFactory.FromResource(Resource.Drawable.route_end);
                }
                return null;
            }
        }

        /// <summary>
        /// Pans the owning activity's map to each non-null location update. The provider callbacks
        /// are empty.
        /// </summary>
        public class LocationListener : ILocationListener
        {
            private DaoHang context;

            public LocationListener(DaoHang context)
            {
                this.context = context;
            }

            public void OnLocationChanged(Android.Locations.Location location)
            {
                if (location != null)
                {
                    // The location's latitude and longitude are used as delivered, without the
                    // conversion ConvertLocation applies.
                    LatLng ll = new LatLng(location.Latitude, location.Longitude);
                    MapStatusUpdate u = MapStatusUpdateFactory.NewLatLng(ll);

                    context.mBaidumap.AnimateMapStatus(u);
                }
            }

            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            public void OnStatusChanged(string provider, Availability status, Bundle extras)
            {
            }

            public IntPtr Handle
            {
                get
                {
                    return IntPtr.Zero;
                }
            }

            public void Dispose()
            {
            }
        }
    }
}
