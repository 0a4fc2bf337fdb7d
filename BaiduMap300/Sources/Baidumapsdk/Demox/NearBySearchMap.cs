/*
 * Shows bus stops around the phone's position on a Baidu map and lets the user open the bus lines
 * that serve a stop. OnCreate sets up the map, reads a last known location into curpoi, converts
 * it to map coordinates and starts a nearby POI search. The radio buttons repeat that search with
 * other radii. Results arrive asynchronously in onGetPoiSearchResultListener, which refills
 * Listitems and calls AddMark to redraw the markers. Tapping a stop marker shows a name bubble and
 * fills the detail panel through addView, and tapping a line label opens BusInfoDetail with the
 * line number.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Java.Lang;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Route;
using Com.Baidu.Mapapi.Utils;
using System.Collections.Generic;
using Android.Net;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    //下方脚标点击所有事件
    [Activity(Label = "@string/BusInfo", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Sensor)]
    public class NearBySearchMap : FragmentActivity, BaiduMap.IOnMapClickListener
    {
        /// <summary>
        /// Keyword sent with every nearby search, so only POIs matching it come back and become
        /// stop markers.
        /// </summary>
        string keyword = "公交站";  //搜索关键字
        /// <summary>
        /// Written only by the search listener from the latest successful result; AddMark reads it
        /// to place one marker per entry.
        /// </summary>
        public List<BusStationInfo> Listitems = new List<BusStationInfo>();
          private BaiduMap mBaidumap;
        /// <summary>
        /// Stays null when no last known location exists, and each search path checks it before
        /// searching; OnCreate converts it from GPS to map coordinates once.
        /// </summary>
        public LatLng curpoi = null;
        private LocationManager lm = null;
        PoiSearch mPoiSearch = null;
        /// <summary>
        /// AddMark draws each station marker with bd0 and the current-position marker with bd1.
        /// </summary>
        private BitmapDescriptor bd0 = BitmapDescriptorFactory.FromResource(Resource.Drawable.locationxyz);
        private BitmapDescriptor bd1 = BitmapDescriptorFactory.FromResource(Resource.Drawable.bikeicon);
        /// <summary>
        /// Mirrors the markers drawn by AddMark in drawing order, current position first; the
        /// marker click handler scans it to find the tapped marker.
        /// </summary>
        private List<Com.Baidu.Mapapi.Map.Marker> mMarkers = new List<Marker>();
        private InfoWindow mInfoWindow = null;
        //公交信息弹出窗口控件
         private TextView tvBusName ;
        private LinearLayout tbBusAddr;
        private LinearLayout tbBusAddr1;
        private LinearLayout tbBusAddr2;
        private LinearLayout layout;
        string bestProvider = string.Empty;
        /// <summary>
        /// Kept so OnDestroy can unregister the same location update request that InitCurPositon
        /// made.
        /// </summary>
        PendingIntent pedingIntent;

        private static readonly string LTAG = typeof(AppMain).Name;

        /// <summary>
        /// Order matters: InitMap assigns mBaidumap before the marker listener is set on it, and
        /// InitCurPositon assigns lm and curpoi before the first search reads them.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.NearBySearchMap);
            InitMap();//初始化地图
            InitCurPositon(); //初始化当前位置
            mPoiSearch = PoiSearch.NewInstance ();
            mPoiSearch.SetOnGetPoiSearchResultListener(new onGetPoiSearchResultListener(this));
            RadiobuttonClick(); //初始化Button按钮事件
            tvBusName = FindViewById<TextView>(Resource.Id.tvBusName);
            tbBusAddr = FindViewById<LinearLayout>(Resource.Id.tbBusAddr);
            tbBusAddr1 = FindViewById<LinearLayout>(Resource.Id.tbBusAddr1);
            tbBusAddr2 = FindViewById<LinearLayout>(Resource.Id.tbBusAddr2);
            layout = FindViewById<LinearLayout>(Resource.Id.tbBusdetail);
            //单击事件重写
            mBaidumap.SetOnMarkerClickListener (new IOnMarkerClickListenerImpl(this));
            // Detail panel stays hidden until a station marker is tapped.
            layout.Visibility = Android.Views.ViewStates.Invisible;
            if (curpoi != null)
            {
                // Converted once here; the later radio button searches reuse this converted
                // curpoi. The first search uses radius 300.
                ConvertLocation();
                SearchInNearBy(curpoi, 300);
            }
        }

           /// <summary>
           /// Replaces curpoi with its value converted from GPS coordinates into the map SDK's
           /// system, so it must only ever be applied to an unconverted point.
           /// </summary>
           public void ConvertLocation()
        {
            CoordinateConverter converter = new CoordinateConverter();
            converter.From(CoordinateConverter.CoordType.Gps);
            converter.Coord(curpoi);
            LatLng con= converter.Convert();
            curpoi = con;        
        }

        //初始化地图
        private void InitMap()
        {
            // The fragment comes from the layout set in OnCreate, so SetContentView has to run
            // before this.
            SupportMapFragment map1 = SupportFragmentManager.FindFragmentById(Resource.Id.map1).JavaCast<SupportMapFragment>();// R.id.map
            mBaidumap = map1.BaiduMap;
            // Fixed starting view at zoom 14, shown until a successful search lets AddMark
            // recenter on curpoi.
            LatLng cenpt = new LatLng(31.216266, 121.394874);
            MapStatus mMapStatus = new
                MapStatus.Builder().Target(cenpt).Zoom(14).Build();
            MapStatusUpdate mMapStatusUpdate = MapStatusUpdateFactory.NewMapStatus(mMapStatus);
            mBaidumap.SetMapStatus(mMapStatusUpdate);
            mBaidumap.TrafficEnabled = true;//开启交通图 
        }

        private void InitPostion()
        {
            // Builds curpoi from the base location held by LocationUtil.
            curpoi = new LatLng(LocationUtil.getInstance(this).getBaseLocation().latitude, LocationUtil.getInstance(this).getBaseLocation().longitude);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }
        protected override void OnDestroy()
        {
            // Uses lm and pedingIntent, both set in InitCurPositon, to stop the GPS broadcasts.
            lm.RemoveUpdates(pedingIntent);
            mPoiSearch.Destroy();
            base.OnDestroy();
        }
        /// <summary>
        /// 设置界面按钮画面跳转
        /// </summary>
        private void RadiobuttonClick()
        {
            // Both buttons share one handler, which reads the radius from the tapped button's own
            // text.
            RadioButton rbWC500, rbWC3000;
            rbWC500 = FindViewById<RadioButton>(Resource.Id.rdo500);
            rbWC3000 = FindViewById<RadioButton>(Resource.Id.rdo3000);
            rbWC500.Click += new EventHandler(RadioButtonClick);
            rbWC3000.Click += new EventHandler(RadioButtonClick);
        }

        private void RadioButtonClick(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            Toast.MakeText(this, rb.Text, ToastLength.Short).Show();
            if (curpoi== null)
            {
                Toast.MakeText(this, "未获取到本手机地理位置信息，请开启手机GPS地理位置信息！", ToastLength.Short).Show();
                return;
            }
            // The label minus its last character must parse as an integer: a label such as "500m"
            // gives radius 500, while leftover non-digits make int.Parse throw.
            SearchInNearBy(curpoi, int.Parse(rb.Text.Substring(0, rb.Text.Length - 1)));
        }


        /// <summary>
        /// 定时得到当前位置
        /// </summary>
        private void InitCurPositon()
        {

            // Runs first because it assigns lm and bestProvider, which the lines below use.
            InitLocation();
            Intent intent = new Intent(this, typeof(LocationBroadCast));
            pedingIntent = PendingIntent.GetBroadcast(this, 0, intent,
                                                                               PendingIntentFlags.UpdateCurrent);
            // GPS fixes, at most every 5000 ms or 10 m of movement, go as broadcasts to
            // LocationBroadCast; curpoi itself is set only from the last known location read
            // below.
            lm.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 10, pedingIntent);
            //获取当前最好provider 的LastKnowLocation  
           Android.Locations.Location location = bestProvider == null ? null : lm.GetLastKnownLocation(bestProvider);

            // With no enabled provider or no cached fix, curpoi stays null and the radio buttons
            // show the GPS toast instead of searching.
            if (location != null)
            {
                curpoi = new LatLng(location.Latitude, location.Longitude);
            }

        }

        /// <summary>
        /// 初始化定位
        /// </summary>
        private void InitLocation()
        {

            // Coarse, low-power, no-cost criteria allow GetBestProvider to choose a provider other
            // than GPS.
            Criteria criter = new Criteria();
            //设置定位精确度 Criteria.ACCURACY_COARSE比较粗略，Criteria.ACCURACY_FINE则比较精细

            criter.Accuracy = Accuracy.Coarse;

            criter.BearingAccuracy = Accuracy.Low;

            criter.HorizontalAccuracy = Accuracy.Medium;

            criter.SpeedAccuracy = Accuracy.Medium;

            criter.VerticalAccuracy = Accuracy.Medium;

            //设置是否要求速度

            criter.SpeedRequired = false;

            //设置是否允许运营商收费

            criter.CostAllowed = false;

            //设置是否需要方位信息

            criter.BearingRequired = false;

            //设置是否需要海拔信息

            criter.AltitudeRequired = false;

            //设置对电源的需求

            criter.PowerRequirement = Power.Low;

            //通过LocationManager的实例获取系统服务LOCATION_SERVICE

            string serviceString = Context.LocationService;

            lm = (LocationManager)GetSystemService(serviceString);

            // Passing true limits the choice to enabled providers; the result is null when none
            // qualifies.
            bestProvider = lm.GetBestProvider(criter, true);

            //获取当前最好provider 的LastKnowLocation(没有可用的provider时为null)
            Android.Locations.Location location = bestProvider == null ? null : lm.GetLastKnownLocation(bestProvider);


        }


        /// <summary>
        /// 查找附近区域
        /// </summary>
        /// <param name="curPoi"></param>
        /// <param name="rd"></param>
        private void SearchInNearBy(LatLng curPoi, int rd)
        {
            // Asynchronous: results return through the listener registered in OnCreate, which
            // redraws the markers. At most 50 POIs matching keyword within radius rd of curPoi are
            // requested.
            PoiNearbySearchOption nearbyOption = new PoiNearbySearchOption();
            //POI搜索核心类，用于搜索地图POI信息，包括城市POI检索、周边POI检索和POI详情检索。
            nearbyOption.Location(curPoi).Radius(rd).PageCapacity(50).Keyword(keyword);//检索的POI关键字.
            mPoiSearch.SearchNearby(nearbyOption);//搜索附近POI
        }
        /// <summary>
        /// 添加公交信息
        /// </summary>
        /// <param name="info"></param>
        public void addView(string info)
        {

            // A stop's line text is split on ';' and each part becomes a tappable underlined
            // label.
            string[] str = info.Split(new Char[] { ';' });
            // Clears all three rows so labels from a previously tapped stop do not remain.
            tbBusAddr.RemoveAllViews();
            tbBusAddr1.RemoveAllViews();
            tbBusAddr2.RemoveAllViews();
            int i = 0;
            foreach (var item in str)
            {
                i++;
                TextView v = new TextView(this);
                v.TextSize = 15;
                v.SetTextColor(Color.Blue);
                // FromHtml underlines the text and appends three non-breaking spaces, which
                // tv_Click later reads back as part of the label text.
                v.SetText(Html.FromHtml("<u>" + item + "</u>&nbsp;&nbsp;&nbsp;"), TextView.BufferType.Normal);
                v.LayoutDirection = Android.Views.LayoutDirection.Ltr;
                v.Click += new EventHandler(tv_Click);
                // Six labels per row: parts 1 to 6 go to the first row, 7 to 12 to the second, the
                // rest to the third; 14 parts give rows of 6, 6 and 2.
                if (i<7)
                {
                    tbBusAddr.AddView(v);
                }
                else if (i>6 && i <13)
                {
                    tbBusAddr1.AddView(v);
                }
                else
                {
                    tbBusAddr2.AddView(v);
                }
            }
        }
        //线路图点击事件
        void tv_Click(object sender, EventArgs e)
        {
            string busnum = string.Empty;
            TextView tv = (TextView)sender;
            Intent intent = null;
                intent = new Intent(this, typeof(BusInfoDetail));
                busnum = tv.Text.ToString();
                // Keeps the text before "路" as the line number: "12路" followed by the spaces gives
                // "12". Without "路" the whole label, trailing spaces included, is passed on.
                int end = busnum.IndexOf("路");
                if (end >= 0)
                {
                    busnum = busnum.Substring(0, end);
                }
                intent.PutExtra("BusNum", busnum);
                StartActivity(intent);
            
           
        }

        public void AddMark()
        {
            // Both are cleared together so mMarkers matches exactly what is drawn on the map.
            mMarkers.Clear();
            mBaidumap.Clear();
                // Current-position marker goes first, with a fixed title the click handler checks
                // so that it can ignore it.
                OverlayOptions option = new MarkerOptions().InvokePosition(curpoi).InvokeIcon(bd1);//定义Maker坐标点;  
                Com.Baidu.Mapapi.Map.Marker marker = mBaidumap.AddOverlay(option).JavaCast<Com.Baidu.Mapapi.Map.Marker>();
                marker.Title = "当前位置";
                mMarkers.Add(marker);//覆盖物添加地图 ;
                for (int i = 0; i < Listitems.Count;i++)
            {
                OverlayOptions option1 = null;
                Com.Baidu.Mapapi.Map.Marker  marker1 = null;
                option1 = new MarkerOptions().InvokePosition(Listitems[i].Location).InvokeIcon(bd0);//定义Maker坐标点;  
                marker1 = mBaidumap.AddOverlay(option1).JavaCast<Com.Baidu.Mapapi.Map.Marker>();
                // Name and address are packed around '|'; the click handler splits at the first
                // '|' to recover them.
                marker1.Title = Listitems[i].BusName + "|" + Listitems[i].BusAddr;
                mMarkers.Add(marker1);//覆盖物添加地图 ;
            }
            // Recenters on curpoi at zoom 16 after each successful search.
            MapStatus mMapStatus = new
                 MapStatus.Builder().Target(curpoi).Zoom(16).Build();
                MapStatusUpdate mMapStatusUpdate = MapStatusUpdateFactory.NewMapStatus(mMapStatus);
                mBaidumap.SetMapStatus(mMapStatusUpdate);
            

        }

        public void ClearClick()
        {
            mBaidumap.Clear();
        }
        
        public void OnMapClick(LatLng p0)
        {
        }

        public bool OnMapPoiClick(MapPoi p0)
        {
            return false;
        }
            
           
         /// <summary>
        /// 生成 marker在站点上方的文本标识的点击事件
        /// </summary>
        private class IOnMarkerClickListenerImpl : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
        {
            public NearBySearchMap context;

            public IOnMarkerClickListenerImpl(NearBySearchMap context)
            {
                this.context = context;
            }

            public bool OnMarkerClick(Com.Baidu.Mapapi.Map.Marker marker )
            {
                string busaddr = string.Empty;
          
                TextView location = new TextView(context.ApplicationContext);
                location.SetBackgroundResource(Resource.Drawable.popuptable);
                location.SetPadding(30, 20, 30, 50);
                location.SetTextColor(Color.DarkBlue);
                location.SetTextSize(ComplexUnitType.Pt, 8);
                LatLng ll = marker.Position;
                //开启infowindow在marker上  
                Point p = context.mBaidumap.Projection.ToScreenLocation(ll);
                // Moves the point 55 pixels up on screen and converts it back, so the info window
                // sits above the marker rather than over it.
                p.Y -= 55;
                LatLng llInfo = context.mBaidumap.Projection.FromScreenLocation(p);
                //infowindow点击时间触发  
                InfoWindow.IOnInfoWindowClickListener listener = null;
                // The current-position marker consumes the tap and opens no window.
                if (marker.Title.Trim() == "当前位置")
                {
                    return true;
                }
                foreach (var item in context.mMarkers)
                 {
                    if (marker.Equals(item))
                    {
                            // The part before '|' becomes the bubble and panel title; the part
                            // after it is split into line labels by addView.
                            location.Text = item.Title.Substring(0, item.Title.IndexOf('|'));
                        busaddr = marker.Title.Substring(marker.Title.IndexOf('|') + 1);
                        listener = new IOnInfoWindowClickListenerImpl(this, ll, marker, busaddr);
                        context.addView(busaddr);
                    }
                }
                context.tvBusName.Text= location.Text;
                // If the tapped marker is not in mMarkers, listener stays null and the window
                // shows with empty text.
                context.mInfoWindow = new InfoWindow(location, llInfo, listener);
                context.mBaidumap.ShowInfoWindow(context.mInfoWindow);
                context.layout.Visibility = ViewStates.Visible;
                return true;
            }
        }

        /// <summary>
        /// 显示infowindow后单击事件，主要用来隐藏infowindow信息  
        /// </summary>
        private class IOnInfoWindowClickListenerImpl : Java.Lang.Object, InfoWindow.IOnInfoWindowClickListener
        {
            private IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl;
            string busaddr = string.Empty;
            private LatLng ll;
            private Com.Baidu.Mapapi.Map.Marker marker;
            public IOnInfoWindowClickListenerImpl(IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl, LatLng ll, Com.Baidu.Mapapi.Map.Marker marker, string busaddr)
            {
                this.iOnMarkerClickListenerImpl = iOnMarkerClickListenerImpl;
                this.ll = ll;
                this.marker = marker;   
                this.busaddr = busaddr;
            }

            public void OnInfoWindowClick()
            {
                // Hides the bubble and the detail panel together, undoing what OnMarkerClick
                // showed.
                iOnMarkerClickListenerImpl.context.mBaidumap.HideInfoWindow();
                iOnMarkerClickListenerImpl.context.layout.Visibility = ViewStates.Invisible;

            }
        }

        /// <summary>
        /// 收录Gps信号广播
        /// </summary>
        [BroadcastReceiver]
        public class LocationBroadCast : BroadcastReceiver
        {

            public override void OnReceive(Context context, Intent intent)
            {
                //意图通知位置信息变化，上来先是得到这个点  
                Android.Locations.Location loc = (Android.Locations.Location)intent.Extras.Get(LocationManager.KeyLocationChanged);
            }

        }



    }

    /// <summary>
    /// Receives the nearby-search results for NearBySearchMap and turns each POI into a
    /// BusStationInfo.
    /// </summary>
    internal class onGetPoiSearchResultListener : Java.Lang.Object, IOnGetPoiSearchResultListener
    {
        public NearBySearchMap context;

        public onGetPoiSearchResultListener(NearBySearchMap context)
        {
            this.context = context;
        }
        public void OnGetPoiDetailResult(PoiDetailResult p0)
        {

        }

        public void OnGetPoiResult(PoiResult result)
        {
                    //检索结果为空时返回的示例如下

                    if (result == null || result.Error != SearchResult.ERRORNO.NoError)
                    {
                        //未找到结果
                        Toast.MakeText(context, "未找到结果", ToastLength.Short).Show();
                        return;
                    }
                    // Replaces the old entries rather than appending, so markers reflect only the
                    // latest search.
                    context.Listitems.Clear();
                    foreach (var poi in result.AllPoi)
                     {
                        BusStationInfo info = new BusStationInfo();
                        info.BusName =poi.Name;
                        info.BusAddr = poi.Address;
                        info.Location = poi.Location;
                        context.Listitems.Add(info);
                     }
                     context.AddMark();
                    
           
            }
    }

   
}
