/*
 * Shows a portrait map with traffic enabled, centred on a fixed point, with one marker for each
 * bike spot returned by the CNAppService web service. AddMark runs once in OnCreate, after the map
 * is obtained. It fetches the spots synchronously, places a marker at each one and stores the
 * markers in mMarkers, each titled with the spot's name, address and stock. The marker click
 * listener searches that list for the tapped marker's title, shows it in an InfoWindow just above
 * the marker and recentres the map there; tapping the window hides it. If the service call throws,
 * a toast appears and the map gets no markers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Search.Busline;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Route;
using Android.Graphics;
using Android.Support.V4.App;

using RALVENEX.Baidumapsdk.demo.WebReference;
using TelneLor.Communication.Entity.ObvaLor;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(Label = "@string/busmap", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BikeSpotMap : FragmentActivity
    {
        private BaiduMap mBaiduMap;
        private InfoWindow mInfoWindow;

        /// <summary>
        /// One icon descriptor, created with the activity, is shared by every marker that AddMark
        /// places.
        /// </summary>
        private BitmapDescriptor bd0 = BitmapDescriptorFactory.FromResource(Resource.Drawable.bussation);
        /// <summary>
        /// Markers created by AddMark, in the order of the service reply; OnMarkerClick compares
        /// the tapped marker against these to recover its title.
        /// </summary>
        private List<Marker> mMarkers = new List<Marker>();


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            // 获取地图控件引用
            this.SetContentView(Resource.Layout.busmap);
            // The map lives in the support fragment of the busmap layout, so SetContentView must
            // come first; FindFragmentById returns a general fragment, hence the JavaCast to reach
            // BaiduMap.
            mBaiduMap = SupportFragmentManager.FindFragmentById(Resource.Id.busmapid).JavaCast<SupportMapFragment>().BaiduMap;
            mBaiduMap.TrafficEnabled = true;
            // LatLng takes latitude then longitude; the view opens on this point at zoom level 16,
            // the same level used when a marker is tapped.
            LatLng cenpt = new LatLng(31.21262,121.407295);
            MapStatus mMapStatus = new MapStatus.Builder().Target(cenpt).Zoom(16).Build();
            //定义地图状态
            MapStatusUpdate mMapStatusUpdate = MapStatusUpdateFactory.NewMapStatus(mMapStatus);
            //设定地图状态
            mBaiduMap.SetMapStatus(mMapStatusUpdate);
            // AddMark needs mBaiduMap to be set already, since it adds overlays to it.
            AddMark();
            mBaiduMap.SetOnMarkerClickListener(new IOnMarkerClickListenerImpl(this));
            ImageView imgbackBtn = FindViewById<ImageView>(Resource.Id.imgback);
            imgbackBtn.Click += new EventHandler(backbtn_Click);
        }
        private void backbtn_Click(object sender, EventArgs e)
        {
            this.Finish();
        }

        class IOnMarkerClickListenerImpl : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
        {
            public BikeSpotMap context;

            public IOnMarkerClickListenerImpl(BikeSpotMap context)
            {
                this.context = context;
            }
            /// <summary>
            /// Builds a small TextView bubble with the popup background for the info window; its
            /// text and click listener are filled in only if the marker is found in mMarkers.
            /// </summary>
            public bool OnMarkerClick(Marker marker)
            {
                var btn = new TextView(context.ApplicationContext);
                btn.SetBackgroundResource(Resource.Drawable.popup);
                btn.SetPadding(30, 20, 30, 50);
                btn.SetTextColor(Color.DarkBlue);
                btn.SetTextSize(ComplexUnitType.Sp, 8);
                LatLng ll = marker.Position;

                // Moves the anchor 47 screen pixels up from the marker so the bubble clears the
                // icon: screen Y grows downward, so a marker drawn at (200, 500) gets its window
                // anchored at (200, 453), which is then converted back to a map position.
                Point p = context.mBaiduMap.Projection.ToScreenLocation(ll);
                p.Y -= 47;
                LatLng llInfo = context.mBaiduMap.Projection.FromScreenLocation(p);
                //创建InfoWindow的点击事件监听者
                InfoWindow.IOnInfoWindowClickListener listener = null;
                // Matching uses Equals over the whole list; a marker that is not in mMarkers
                // yields a window with empty text and a null click listener.
                foreach (var m in context.mMarkers)
                {
                    if (marker.Equals(m))
                    {
                        btn.Text = m.Title;
                        listener = new IOnInfoWindowClickListenerImpl(this, ll, marker);
                    }
                }


                //创建InfoWindow
                context.mInfoWindow = new InfoWindow(btn, llInfo, listener);
                //显示InfoWindow
                context.mBaiduMap.ShowInfoWindow(context.mInfoWindow);

                
                // Recentres on the tapped marker and resets the zoom to 16, whatever level the
                // user had zoomed to.
                Com.Baidu.Mapapi.Map.MapStatus mMapStatus = new Com.Baidu.Mapapi.Map.MapStatus.Builder().Target(marker.Position).Zoom(16).Build();
                //定义地图状态
                Com.Baidu.Mapapi.Map.MapStatusUpdate mMapStatusUpdate = Com.Baidu.Mapapi.Map.MapStatusUpdateFactory.NewMapStatus(mMapStatus);
                //设定地图状态
                context.mBaiduMap.SetMapStatus(mMapStatusUpdate);
                // Returns true to report the click as handled.
                return true;
            }
        }
        /// <summary>
        /// Closes the info window when it is tapped, reaching the map through the activity
        /// reference held by the marker listener.
        /// </summary>
        class IOnInfoWindowClickListenerImpl : Java.Lang.Object, InfoWindow.IOnInfoWindowClickListener
        {
            private IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl;
            private LatLng ll;
            private Marker marker;

            public IOnInfoWindowClickListenerImpl(IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl, LatLng ll, Marker marker)
            {
                this.iOnMarkerClickListenerImpl = iOnMarkerClickListenerImpl;
                this.ll = ll;
                this.marker = marker;
            }

            public void OnInfoWindowClick()
            {
                iOnMarkerClickListenerImpl.context.mBaiduMap.HideInfoWindow();
            }
        }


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
            base.OnDestroy();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        /// <summary>
        /// Fetches bike spots from CNAppService and adds one marker per spot. Only the service call
        /// is guarded: an exception there shows a network toast and returns, while a null or empty
        /// reply returns silently and no markers are added.
        /// </summary>
        public void AddMark()
        {
            CNAppService dscls = new CNAppService();
            BikeInfo[] dss = new BikeInfo[] { };
            try
            {
                dscls.QueryBikeSpotInfo(out dss);
            }
            catch (Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return;
            }

            if (dss == null || dss.Length < 1)
                return;

            // mApexes holds positions in the same order as dss, so index i below pairs each
            // position with its own spot's name, address and stock.
            List<LatLng> mApexes = new List<LatLng>();
            mApexes.Clear();

            foreach (BikeInfo _new in dss)
            {
                // gpsx is taken as latitude and gpsy as longitude. Parsing with the invariant
                // culture means "31.21" reads the same under any device locale, and a value that
                // is not a number throws from here, outside the try block.
                mApexes.Add(new LatLng(double.Parse(_new.gpsx, CultureInfo.InvariantCulture), double.Parse(_new.gpsy, CultureInfo.InvariantCulture)));
            }

            for (int i = 0; i < mApexes.Count; i++)
            {
                OverlayOptions option = null;
                Marker marker = null;
                //聚合标签：显示库存
                option = new MarkerOptions().InvokePosition(mApexes[i]).InvokeIcon(bd0);
                marker = mBaiduMap.AddOverlay(option).JavaCast<Marker>();
                // Three lines: name, address and bike count. OnMarkerClick displays exactly this
                // text in the info window.
                marker.Title = string.Format("名称：{0} \n地址：{1} \n库存：{2}辆", dss[i].netName, dss[i].address, dss[i].bicycleNum);
                mMarkers.Add(marker);
            }
        }
        /// <summary>
        /// Removes every overlay from the map, including the markers that AddMark placed.
        /// </summary>
        public void ClearClick()
        {
            mBaiduMap.Clear();
        }
    }
}
