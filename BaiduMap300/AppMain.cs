/*
 * Shows a map fragment centred on a fixed point, reads the device location, and layers three kinds
 * of markers on it: nearby bus stops from a keyword search, traffic events fetched as JSON from a
 * web API, and notice boards loaded from a web service. OnCreate runs the set-up in order: SDK
 * receiver, connectivity check, map, location, search, buttons, marker clicks and traffic markers.
 * Every marker goes into mMarkers, which the click listener scans to build its popup. A title
 * starting with "$" marks a board whose code resolves to an image; any other title is shown as
 * popup text.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Text;
using Com.Baidu.Mapapi.Map;
using Location = Android.Locations.Location;
using Com.Baidu.Mapapi.Model;
using Uri = Android.Net.Uri;
using Boolean = System.Boolean;
using Exception = System.Exception;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Search.Poi;
using RALVENEX.Baidumapsdk.demo.Sources;
using Android.Locations;
using RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox;
using System.Net;
using System.IO;
using System.Globalization;
using RALVENEX.Baidumapsdk.demo.WebReference;
using TelneLor.Communication.Entity.ObvaLor;
using System.Timers;
using Android.Support.V4.App;
using Android.Net;
using Newtonsoft.Json;
using RALVENEX.Baidumapsdk.demo.BusInfoService;
using Android.Graphics.Drawables;
using Android.Graphics;
using Java.IO;

namespace RALVENEX.Baidumapsdk.demo
{
    /// <summary>
    /// 这个Android应用程序演示了如段增加标注到地图上。
    /// </summary>
    [Activity(Label = "长宁交通信息平台", MainLauncher = true, ScreenOrientation = ScreenOrientation.Nosensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class AppMain : FragmentActivity
    {

        MapView mMapView = null;
        /// <summary>
        /// Set in InitMap from the map fragment and used by every marker, listener and camera call
        /// below; it stays null if the lookup in InitMap throws.
        /// </summary>
        BaiduMap mBaidumap;
        //定位当前位置
        LatLng curpoi=null;
        //定位对象
        LocationManager lm;
        Criteria cr;
        //定位提供方式
        string bestProvider;
        //定位更新的广播
        PendingIntent pendIntent;


        //创建POI检索实例
        PoiSearch mPoiSearch;
        ListView listView;
        //搜索关键字 
        string keyword = "公交站";

        /// <summary>
        /// 信息窗口
        /// </summary>
        InfoWindow mInfoWindow;
        
        /// <summary>
        /// 公交站点描述Model
        /// </summary>
        public List<BusStationInfo> Listitems = new List<BusStationInfo>();

        /// <summary>
        /// 添加公交站点
        /// </summary>
        BitmapDescriptor bd0 =BitmapDescriptorFactory.FromResource(Resource.Drawable.bus40);

        /// <summary>
        /// 地图上所有的标记
        /// </summary>
        List<Marker> mMarkers = new List<Marker>();

        /// <summary>
        /// True while board markers are on the map; AddBoradMarks flips it on each call and uses it
        /// to choose between loading and clearing.
        /// </summary>
        bool flag = false;//标记是否加载看板标识
        /// <summary>
        /// Only drives which icon the ivCurpostion image shows; it is toggled on every index 0
        /// click.
        /// </summary>
        bool selected = false;//标记是否加载当前位置标识

        /// <summary>
        /// IsOpenGpsP提供方定位的开启关闭
        /// </summary>
        public Boolean IsOpenGSp = true;

        /// <summary>
        /// Only netstate assigns it, and only to true; traffic, the function buttons and
        /// RoadExcavation all refuse to run while it is false.
        /// </summary>
        public bool IsOpenNet = false;

        /// <summary>
        /// 加载中
        /// </summary>
        LoadingDialog loadingDialog;

        /// <summary>
        /// Registered in OnCreate and unregistered in OnDestroy, so the same instance must be kept
        /// for both calls.
        /// </summary>
        SDKReceiver mReceiver;
        /// <summary>
        /// Log tag used by SDKReceiver.
        /// </summary>
        private static readonly string LTAG = typeof(AppMain).Name;

        /// <summary>
        /// 功能按钮对应的界面
        /// </summary>
        private static readonly AppsInfo<Activity>[] demos = new AppsInfo<Activity>[]
        {
            new AppsInfo<Activity>(0, 0, new Map()),
            new AppsInfo<Activity>(1, 1, new HomeScreen()),
            new AppsInfo<Activity>(2, 2, new BusTabs()),
            new AppsInfo<Activity>(3, 3, new ParkingRent()),
            new AppsInfo<Activity>(4, 4, new BikeSpotMap()),
            new AppsInfo<Activity>(5, 5, new FeedBack())
        };

        /// <summary>
        /// 看板Image
        /// </summary>
        private ImageView windowimage;

        /// <summary>
        /// Order matters here: the layout must be set before any FindViewById, netstate must run
        /// before RoadExcavation reads IsOpenNet, and InitMap must run before mBaidumap gets its
        /// marker listener. The nearby search is skipped when InitCurPositon found no position.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);
            //注册SDK广播监听者
            IntentFilter iFilter = new IntentFilter();
            // SDKReceiver tells these two SDK actions apart by comparing the action string.
            iFilter.AddAction(Com.Baidu.Mapapi.SDKInitializer.SdkBroadtcastActionStringPermissionCheckError);
            iFilter.AddAction(Com.Baidu.Mapapi.SDKInitializer.SdkBroadcastActionStringNetworkError);
            mReceiver = new SDKReceiver(this);
            RegisterReceiver(mReceiver, iFilter);
            // Created here and dismissed in OnDestroy.
            loadingDialog = new LoadingDialog(this);
            netstate();
            InitMap();
            InitCurPositon();
            // Search results arrive asynchronously through the listener built with this activity,
            // so SearchInNearBy only starts the request.
            mPoiSearch = PoiSearch.NewInstance();
            mPoiSearch.SetOnGetPoiSearchResultListener(new onGetPoiSearchResultListener(this));
            //搜索当前位置附近的公交站
            if (curpoi != null)
            {
                // Uses the position just read by InitCurPositon as the centre of the search.
                SearchInNearBy(curpoi);
            }
            //显示四个按钮
            btnClink();
            //添加交通控制按钮事件click
            btnTraffic = (Button)FindViewById(Resource.Id.btnTrafficButton);
            // Each tap flips the traffic layer; see btnTraffic_Click.
            btnTraffic.Click += btnTraffic_Click;
            //添加标识窗口的事件Click
            mBaidumap.SetOnMarkerClickListener(new IOnMarkerClickListenerImpl(this));
            //显示路况
            RoadExcavation();
        }

        private void windowimage_Click(object sender, EventArgs e)
        {
            windowimage.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// 初始化地图和定位
        /// </summary>
        private void InitMap()
        {
            //初始化地图Fragment
            try
            {
                // FindFragmentById returns a general fragment, so JavaCast is needed before its
                // BaiduMap can be read.
                mBaidumap = this.SupportFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>().BaiduMap;
                // The starting view is a fixed point at zoom 13; AddMark and AddBoradMarks later
                // move the camera.
                LatLng llNear = new LatLng(31.216266, 121.394874);
                MapStatus ms = new MapStatus.Builder().Target(llNear).Zoom(13).Build();
                MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus(ms);
                mBaidumap.SetMapStatus(u);
                // Starts with traffic off so that the false default of state matches the layer.
                mBaidumap.TrafficEnabled = false;//不显示交通状况
            }
            catch (System.Exception ex)
            {
                // Any failure in the lookup lands here and leaves mBaidumap unset.
                Toast.MakeText(this, "网络出错,请开启wifi功能！", ToastLength.Short).Show();
            }
        }

        private Button btnParking;//停车场按钮
        private Button btnBike;//公共自行车按钮
        /// <summary>
        /// Assigned in OnCreate; its background shows whether the traffic layer is on.
        /// </summary>
        private Button btnTraffic;//交通控制按钮
        /// <summary>
        /// 状态标识(区分当透视图点击状态)
        /// </summary>
        private bool state = false;//默认false没有显示

        /// <summary>
        /// 判断网路
        /// </summary>
        public void netstate()
        {
            // Checks every network interface the system reports and stops at the first one in the
            // Connected state.
            Android.Content.Context context = this.ApplicationContext;
            ConnectivityManager manager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo[] info = manager.GetAllNetworkInfo();
            foreach (NetworkInfo netWorkInfo in info)
            {
                // Any single connected interface is enough; Wi-Fi and mobile do not both have to
                // be up.
                if (netWorkInfo.GetState() == NetworkInfo.State.Connected)//WIFI和mobile同时满足
                {
                    IsOpenNet = true;
                    break;
                }
            }
        }

        /// <summary>
        /// btn停车场Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParking_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// btn交通控制Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTraffic_Click(object sender, EventArgs e)
        {
            // Without a network the layer is left as it is and only a toast appears.
            if (!IsOpenNet)
            {
                Toast.MakeText(this, "加载失败,请开启wifi功能！", ToastLength.Short).Show();
                return;
            }
            //加载路况
            if (state)
            {
                // state, the traffic layer and the button image change together, so that the next
                // tap undoes this one.
                btnTraffic.SetBackgroundResource(Resource.Drawable.jkyx_);
                mBaidumap.TrafficEnabled = false;
                state = false;
            }
            else
            {
                btnTraffic.SetBackgroundResource(Resource.Drawable.jkyx_s);
                mBaidumap.TrafficEnabled = true;
                state = true;
            }
        }

        /// <summary>
        /// 透明弹出界面
        /// </summary>
        /// <param name="db"></param>
        public void AlertDialogTips(Drawable db)
        {
            // The dialog is shown first so that its window is built; SetContentView then swaps the
            // default content for the PopupImage layout.
            Android.App.AlertDialog dlgAlert = new Android.App.AlertDialog.Builder(this).Create();
            dlgAlert.Show();
            Android.Views.Window window = dlgAlert.Window;
            window.SetContentView(Resource.Layout.PopupImage);
            ImageView Img = window.FindViewById<ImageView>(Resource.Id.popupimage);
            Img.SetBackgroundDrawable(db);
            // Tapping the image closes the dialog.
            Img.Click += (sender, e) =>
                {
                    Img.RefreshDrawableState();
                    dlgAlert.Dismiss();
                };

            dlgAlert.Show();
        }
        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {
            AlertDialog alert = sender as AlertDialog;
            Button btn = alert.GetButton((int)e.Which);//注意：在点击按钮之后已经关闭了对话框，因此将导致btn为null
        }

        /// <summary>
        /// btn公共自行车Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBike_Click(object sender, EventArgs e)
        {
            // Opens an image viewer for a file Uri built from the given asset path string, in a
            // new task.
            Intent intent = new Intent(Intent.ActionView);
            intent.AddCategory(Intent.CategoryDefault);
            intent.AddFlags(ActivityFlags.NewTask);
            intent.SetDataAndType(Uri.FromFile(new Java.IO.File("file:///android_asset/splash_screen.png")), "image/*");
            StartActivity(intent);
        }

        /// <summary>
        /// 四个功能按钮的布局单击
        /// </summary>
        private void btnClink()
        {
            // Maps six layouts to indexes 0 to 5, which match the positions in demos; index 0 is
            // handled in this activity and the rest start other activities.
            LinearLayout btnRealRoad = FindViewById<LinearLayout>(Resource.Id.btnRealRoadLinear);
            LinearLayout btnBusLinear = FindViewById<LinearLayout>(Resource.Id.btnBusLinear);
            LinearLayout btnBikeShare_Linear = FindViewById<LinearLayout>(Resource.Id.btnBikeShare_Linear);
            LinearLayout btnParkingExpense_Linear = FindViewById<LinearLayout>(Resource.Id.btnParkingExpense_Linear);
            LinearLayout btnReportPanel_Linear = FindViewById<LinearLayout>(Resource.Id.btnReportPanel_Linear);
            LinearLayout btnFeedback_Linear = FindViewById<LinearLayout>(Resource.Id.btnFeedback_Linear);

            btnRealRoad.Click += delegate
            {
                OnListItemClick(0);
            };
            btnBusLinear.Click += delegate
            {
                OnListItemClick(1);
            };
            btnBikeShare_Linear.Click += delegate
            {
                OnListItemClick(2);
            };
            btnParkingExpense_Linear.Click += delegate
            {
                OnListItemClick(3);
            };
            btnReportPanel_Linear.Click += delegate
            {
                OnListItemClick(4);
            };
            btnFeedback_Linear.Click += delegate
            {
                OnListItemClick(5);
            };

        }

        /// <summary>
        /// 菜单显示
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            // Item IDs 1, 2 and 3 are the ones OnOptionsItemSelected switches on.
            ISubMenu fileMenu = menu.AddSubMenu(0, 1, 0, "返回");
            fileMenu.SetIcon(17301541);
            IMenuItem addData = menu.Add(0, 2, 0, "关于我们");
            IMenuItem feedBack = menu.Add(0, 3, 0, "联系电话");
            addData.SetIcon(17301573);
            feedBack.SetIcon(17301558);
            // Group 0 is made checkable but not exclusive.
            menu.SetGroupCheckable(0, true, false);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// 功能表被选择时调用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            // Each known item only shows a toast with its own label; any other ID falls through to
            // the base class.
            switch (item.ItemId)
            {
                case 1:
                    Toast.MakeText(this, "返回", ToastLength.Short).Show();
                    break;
                case 2:
                    Toast.MakeText(this, "关于我们", ToastLength.Short).Show();
                    break;
                case 3:
                    Toast.MakeText(this, "联系电话", ToastLength.Short).Show();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        //一开始是显示当前的位置
        private void OnListItemClick(int index)
        {
            // The network is checked first for every index; only indexes 1, 2 and 3 also need
            // IsOpenGSp. For example, index 2 with IsOpenGSp false shows a toast and returns,
            // while index 4 opens anyway.
            if (!IsOpenNet)
            {
                Toast.MakeText(this, "加载失败,请开启wifi功能！", ToastLength.Short).Show();
                return;
            }
            if (!IsOpenGSp && (index == 1 || index == 2 || index == 3))
            {
                  Toast.MakeText(this, "抱歉，手机未开启GPS位置服务功能，请先开启！", ToastLength.Short).Show();
                  return;
            }

            // Reads the position again so that the extras below carry a fresh value. It can set
            // IsOpenGSp to false, and that change only affects later clicks, because the check
            // above has already passed.
            InitCurPositon();
            if (index == 0)
            {
                // Index 0 toggles the current-position icon and the board markers together.
                ImageView imgCurButton = (ImageView)FindViewById(Resource.Id.ivCurpostion);
                if (selected == false)
                {
                    selected = true;
                    imgCurButton.SetBackgroundResource(Resource.Drawable.dq_s);
                }
                else
                {
                    selected = false;
                    imgCurButton.SetBackgroundResource(Resource.Drawable.dq);
                }
                AddBoradMarks();
            }
            else
            {
                Android.Content.Intent intent = null;
                // demos holds Activity instances; only their runtime type is used, so index 2
                // opens a new BusTabs activity rather than the stored object.
                intent = new Android.Content.Intent(this, (demos[index].demoClass).GetType());
                if (curpoi != null)
                {
                    // The coordinates are sent as strings under the keys lat and lng, and are left
                    // out when no position is known.
                    intent.PutExtra("lat", curpoi.Latitude.ToString());
                    intent.PutExtra("lng", curpoi.Longitude.ToString());
                }
                StartActivity(intent);
            }
        }


        /// <summary>
        /// 开启定位标注当前位置
        /// </summary>
        /// <returns></returns>
        public bool IsOpenGps()
        {
            // A double's ToString is never empty, so the result is true exactly when curpoi has
            // been set.
            bool state = false;
            if (curpoi != null)
            {
                if (curpoi.Latitude.ToString() != string.Empty)
                {
                    state = true;
                }
            }
            return state;
        }

        /// <summary>
        /// Downloads the image synchronously on the caller's thread, decodes it into a Bitmap and
        /// wraps it in a BitmapDrawable. On any exception it shows a toast and returns null.
        /// </summary>
        public Drawable getImage(string path)
        {
            try
            {
                using WebClient imgclient = new WebClient();
                using Stream mystream = imgclient.OpenRead(path);
                Bitmap btimap = BitmapFactory.DecodeStream(mystream);
                //经过转换的图片
                Drawable mySDrawable = new BitmapDrawable(btimap);
                imgclient.Dispose();//不可以删除
                return mySDrawable;
            }
            catch (System.Exception ex)
            {
                Toast.MakeText(this, "抱歉，加载图片出错！", ToastLength.Short).Show();
                return null;
            }
        }


        /// <summary>
        /// 销毁Resume
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }


        protected override void OnDestroy()
        {
            // Releases what OnCreate and InitCurPositon acquired: the SDK receiver, the loading
            // dialog, the location updates tied to pendIntent, and the POI search.
            base.OnDestroy();
            UnregisterReceiver(mReceiver);
            loadingDialog.dismiss();
            lm.RemoveUpdates(pendIntent);
            mPoiSearch.Destroy();
        }

        /// <summary>
        /// 初始当前坐标Start
        /// </summary>
        private void InitCurPositon()
        {
            //初始化定位对象属性
            InitLocation();
            // InitLocation replaces lm and bestProvider on every call. Updates always come from
            // the GPS provider, while the last known position comes from bestProvider.
            Android.Content.Intent intent = new Android.Content.Intent(this, typeof(LocationBroadCast));
            // Request code 0 with UpdateCurrent returns the same PendingIntent on every call. Each
            // RequestLocationUpdates therefore replaces the earlier registration instead of adding
            // one, and a single RemoveUpdates in OnDestroy cancels it.
            pendIntent = PendingIntent.GetBroadcast(this, 0, intent, PendingIntentFlags.UpdateCurrent);
            //5秒或是10米
            lm.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 10, pendIntent);
            // With no enabled provider there is no last position, which leads to the else branch
            // below.
            Location location = bestProvider == null ? null : lm.GetLastKnownLocation(bestProvider);
            if (location != null)
            {
                //获取当前位置
                if (location.Latitude.ToString() == "0" || location.Longitude.ToString() == "0")
                {
                    // A coordinate of exactly zero prints as "0" in any culture, so a zero
                    // latitude or longitude marks GPS as off, yet curpoi is still set from it.
                    IsOpenGSp = false;
                }
                //获取纬度，经度、高程和该位置的时间。
                curpoi = new LatLng(location.Latitude, location.Longitude);
            }
            else
            {
                // IsOpenGSp is only ever moved to false; nothing in this class sets it back to
                // true.
                IsOpenGSp = false;
                Toast.MakeText(this, "抱歉，手机未开启GPS位置服务功能，请先开启！", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Creates the location objects on first use, then shows the last known coordinates from
        /// bestProvider in a toast.
        /// </summary>
        protected void OpenLocation()
        {
            if (lm == null)
            {
                InitLocation();
            }

            Location localLocation = lm.GetLastKnownLocation(bestProvider);
            if (localLocation != null)
            {
                Toast.MakeText(this, "Lat=" + localLocation.Latitude.ToString() + ",Lon=" + localLocation.Longitude.ToString(), ToastLength.Short).Show();
            }
        }


        /// <summary>
        /// 根据纬度和经度生成Latlng
        /// </summary>
        /// <param name="Latitude">纬度</param>
        /// <param name="Longitude">经度</param>
        /// <returns></returns>
        private LatLng GetAddress(double Latitude, double Longitude)
        {
            LatLng resulLatLng = new LatLng(Latitude, Longitude);
            return resulLatLng;
        }

        /// <summary>
        /// 初始化坐标对像属性
        /// </summary>
        private void InitLocation()
        {
            //LocationManager 对象， 位置的服务.
            Criteria cr = new Criteria();

            // Asks for a coarse, low-power provider with no altitude, bearing, speed or cost.
            cr.Accuracy = Accuracy.Coarse;
            cr.PowerRequirement = Power.Low;
            cr.BearingAccuracy = Accuracy.Low;
            cr.HorizontalAccuracy = Accuracy.Medium;
            cr.SpeedAccuracy = Accuracy.Medium;
            cr.SpeedRequired = false;
            cr.VerticalAccuracy = Accuracy.Medium;

            //设置是否要求海拔
            cr.AltitudeRequired = false;//不要求海拔
            cr.BearingRequired = false;//不要求方位
            cr.CostAllowed = false;//不允许收费

            //获取系统服务LOCATION_SERVICE 
            String serviceName = Android.Content.Context.LocationService;
            // GetBestProvider with true considers only enabled providers and yields null when none
            // matches, which InitCurPositon handles.
            lm = (LocationManager)GetSystemService(serviceName);

            //最佳提供者
            bestProvider = lm.GetBestProvider(cr, true);

            //尝试获取正在使用的提供程序(没有可用的提供程序时为null)
            if (bestProvider != null)
                lm.GetLastKnownLocation(bestProvider);
        }


        /// <summary>
        /// 初始化坐标对象
        /// </summary>
        private void fun()
        {
            // Looks up the best enabled provider for low-accuracy criteria and fetches its
            // LocationProvider; nothing is stored.
            LocationManager m_ListenerManager =
                 (LocationManager)GetSystemService(Context.LocationService);
            //定位属性
            Criteria cr = new Criteria
            {
                Accuracy = Accuracy.Coarse,
                PowerRequirement = Power.Low,
                AltitudeRequired = false,
                BearingAccuracy = Accuracy.Low,
                CostAllowed = false,
                HorizontalAccuracy = Accuracy.Low,
                SpeedAccuracy = Accuracy.Low,
                SpeedRequired = false,
                VerticalAccuracy = Accuracy.Low
            };
            var provider = m_ListenerManager.GetBestProvider(cr, true);
            m_ListenerManager.GetProvider(provider);
        }

        /// <summary>
        /// 搜索附近地点
        /// </summary>
        /// <param name="curPoi">获取的当前位置坐标对象</param>
        private void SearchInNearBy(LatLng curPoi)
        {
            //附近区域搜索
            PoiNearbySearchOption nearOption = new PoiNearbySearchOption();
            //传入位置纬度，精度；搜索半径（单位米）；每页容量；搜索关键字
            nearOption.Location(curPoi).Radius(300).PageCapacity(50).Keyword(keyword);
            // Searches within 300 m of the position for the keyword, with up to 50 results per
            // page; the results come back through the listener set in OnCreate.
            mPoiSearch.SearchNearby(nearOption);
        }

        /// <summary>
        /// 添加站点标记
        /// </summary>
        public void AddMark()
        {
            //将公交站添加到地图
            for (int i = 0; i < Listitems.Count; i++)
            {
                // Adds one bus-icon marker per Listitems entry, titled with a name line and an
                // address line. Each marker also goes into mMarkers, since the click listener only
                // builds popups for markers it finds there.
                OverlayOptions options = null;
                Marker mMarker = null;
                options = new MarkerOptions().InvokePosition(Listitems[i].Location).InvokeIcon(bd0);
                mMarker = mBaidumap.AddOverlay(options).JavaCast<Marker>();
                mMarker.Title = string.Format("名称：{0} \n地址：{1}", Listitems[i].BusName, Listitems[i].BusAddr);
                this.mMarkers.Add(mMarker);
            }
            //添加完站點將地圖中心點切到出車點
            MapStatus ms = new MapStatus.Builder().Target(curpoi).Zoom(16).Build();
            MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus(ms);
            mBaidumap.SetMapStatus(u);
        }

        /// <summary>
        /// 显示小区公告牌并加载到地图
        /// </summary>
        public void AddBoradMarks()
        {
            // Second call of the toggle: Clear removes every overlay, including traffic and bus
            // stop markers, and mMarkers is emptied to match. RoadExcavation then puts the traffic
            // markers back.
            if (flag)
            {
                flag = false;
                this.mBaidumap.Clear();
                mMarkers.Clear();
                RoadExcavation();
                return;
            }
            // Set before the fetch, so a failed or empty fetch still makes the next call take the
            // clearing branch.
            flag = true;
            //获取数据
            CNAppService csw = new CNAppService();
            // Starts as an empty array; QueryBoradinfo is a synchronous web service call that
            // fills it through the out parameter.
            BoardInfo[] result = new BoardInfo[0];
            try
            {
                csw.QueryBoradinfo(out result);
            }
            catch (Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return;
            }
            // Null or empty results add nothing and leave the camera where it is.
            if (result == null || result.Length < 1)
            {
                return;
            }
            else
            {
                foreach (var res in result)
                {
                    OverlayOptions options = null;
                    Marker mMarker = null;
                    // Lat and Lng arrive as strings and are parsed with the invariant culture, so
                    // "31.2" means 31.2 whatever the device locale.
                    LatLng ll = new LatLng(Double.Parse(res.Lat, CultureInfo.InvariantCulture), Double.Parse(res.Lng, CultureInfo.InvariantCulture));
                    options = new MarkerOptions().InvokePosition(ll).InvokeIcon(bd0);
                    mMarker = mBaidumap.AddOverlay(options).JavaCast<Marker>();
                    // The "$" prefix routes clicks to the board branch of the listener, which
                    // strips it again; Code "A01" becomes the title "$A01".
                    mMarker.Title = "$" + res.Code;//显示的时候判断Title的首字母是否为$
                    mMarkers.Add(mMarker);
                }
                // The camera moves to the first board at zoom 15.
                LatLng cenpt = new LatLng(Double.Parse(result[0].Lat, CultureInfo.InvariantCulture), Double.Parse(result[0].Lng, CultureInfo.InvariantCulture));
                MapStatus ms = new MapStatus.Builder().Target(cenpt).Zoom(15).Build();
                MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus(ms);
                this.mBaidumap.SetMapStatus(u);
            }
        }

        /// <summary>
        /// Pairs two ints with an Activity instance; OnListItemClick uses the runtime type of
        /// demoClass as the Intent target.
        /// </summary>
        private class AppsInfo<T> : Java.Lang.Object where T : Android.App.Activity
        {
            public readonly int title;
            public readonly int desc;
            public readonly T demoClass;
            public AppsInfo(int title, int desc, T demoClass)
            {
                this.title = title;
                this.desc = desc;
                this.demoClass = demoClass;
            }
        }

        /// <summary>
        /// 去数据库中检索图片路径
        /// </summary>
        /// <param name="code">显示看板的编码</param>
        /// <returns>看板地址</returns>
        private String getftpPath(String code)
        {
            // Fetches every board record as JSON, returns an empty string when result is "1", and
            // otherwise returns the path of the first entry whose trimmed Address equals code.
            // With no match it also returns an empty string, which the click listener treats as no
            // image. Only Address is trimmed, so code must not carry spaces.
            String path = string.Empty;
            CNService cs = new CNService();
            //获取所有看板
            string Datas = cs.ReturnFilePath(string.Empty);

            ///<summary>
            /// 解析Json数据
            /// </summary>

            ftpImgs ftpres = JsonConvert.DeserializeObject<ftpImgs>(Datas);
            if (ftpres.result == "1")
            {
                return string.Empty;
            }
            foreach (data d in ftpres.data)
            {
                if (d.Address.Trim() == code)
                {
                    path = d.path;
                    break;
                }
            }
            return path;
        }


        /// <summary>
        /// 换行工具方法
        /// </summary>
        /// <param name="context"></param>
        /// <param name="OriginalTxt"></param>
        /// <returns></returns>
        public String BreakText(String context, String OriginalTxt)
        {
            // Adds 18-character chunks, each followed by " \n", until at most 18 characters
            // remain, then appends the rest. A 40-character text becomes chunk 1, chunk 2 and a
            // final 4 characters. Exactly 18 characters get no break. Each chunk costs one level
            // of recursion.
            if (context.Length > 18)
            {
                OriginalTxt = OriginalTxt + context.Substring(0, 18) + " \n";
                context = context.Substring(18);
                OriginalTxt = BreakText(context, OriginalTxt);
            }
            else
            {
                OriginalTxt = OriginalTxt + context;
            }
            return OriginalTxt;
        }

        public void ClearClick()
        {
            // Removes every overlay from the map; mMarkers and flag are left unchanged.
            this.mBaidumap.Clear();
        }

        /// <summary>
        /// 获取实况路况
        /// </summary>
        private void RoadExcavation()
        {
            try
            {
                // Traffic events for the city are fetched synchronously as JSON; without a network
                // only a toast is shown.
                if (!IsOpenNet)
                {
                    Toast.MakeText(this, "加载失败,请开启wifi功能！", ToastLength.Short).Show();
                    return;
                }
                string url = " " + Constant.BaiduApiBase + "telematics/v3/trafficEvent?location=上海&output=json&ak=YOUR_BAIDU_AK";

                // When GetInfo fails it returns "". Json.NET then yields null, the dereference on
                // the next line throws, and the catch below shows its toast.
                string json = GetInfo(url);
                ResultInfo resultInfo = JsonConvert.DeserializeObject<ResultInfo>(json);
                List<result> resList = resultInfo.results;

                // Traffic events use their own icon, so they can be told apart from bus and board
                // markers.
                BitmapDescriptor bdRoad = BitmapDescriptorFactory.FromResource(Resource.Drawable.lkxq);
                string strabc = string.Empty;
                string roadtxt = string.Empty;
                foreach (var res in resList)
                {
                    OverlayOptions options = null;
                    Marker mMarker = null;
                    LatLng ll = new LatLng(Double.Parse(res.location.lat, CultureInfo.InvariantCulture), Double.Parse(res.location.lng, CultureInfo.InvariantCulture));
                    options = new MarkerOptions().InvokePosition(ll).InvokeIcon(bdRoad);
                    mMarker = mBaidumap.AddOverlay(options).JavaCast<Marker>();
                    // The title is built from four parts: the event title wrapped at 18
                    // characters, the start time, the end time, and the description.
                    StringBuilder sbuttle = new StringBuilder();
                    sbuttle.AppendLine(this.BreakText(res.title, ""));
                    sbuttle.AppendLine(this.ConvertDate(res.startTime));
                    sbuttle.AppendLine(this.ConvertDate(res.endTime));
                    string desc = res.description.ToString();
                    // Descriptions longer than 18 characters get a first line with the label, then
                    // at most six more lines of 18. Anything beyond 126 characters is dropped: a
                    // 150-character text shows 126 and loses 24.
                    if (desc.Length > 18)
                    {
                        sbuttle.AppendLine("详情：" + desc.Substring(0, 18));
                        desc = desc.Substring(18);
                        for (int i = 0; i < 6; i++)
                        {
                            if (desc.Length > 18)
                            {
                                sbuttle.AppendLine(desc.Substring(0, 18));
                                desc = desc.Substring(18);
                            }
                            else
                            {
                                sbuttle.AppendLine(desc);
                                break;
                            }

                        }
                    }
                    else
                    {
                        sbuttle.AppendLine("详情：" + res.description.ToString());
                    }

                    string txt = sbuttle.ToString();
                    // Titles here never gain the "$" prefix that AddBoradMarks adds, so a click
                    // shows this text in a popup.
                    mMarker.Title = txt;
                    mMarkers.Add(mMarker);
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
            }
        }

        private String ConvertDate(string date)
        {
            // Expects at least five '/'-separated parts: "a/b/c/d/e" becomes "a年b月c日 d时e分". Extra
            // parts are ignored. Fewer parts throw IndexOutOfRangeException, which
            // RoadExcavation's catch turns into a toast.
            string[] shortDate = date.Split('/');
            string convertdate = shortDate[0] + "年" + shortDate[1] + "月" + shortDate[2] + "日 " + shortDate[3] + "时" + shortDate[4] + "分";
            return convertdate;
        }


        public string GetInfo(string url)
        {
            try
            {
                // Does a blocking GET on the caller's thread and reads the whole body as UTF-8. On
                // any failure it shows a toast and returns an empty string.
                string str = "";
                System.Uri uri = new System.Uri(url);
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(uri);
                using HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                using Stream stream = response.GetResponseStream();
                using StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                str = sr.ReadToEnd();
                return str;
            }
            catch (Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return "";
            }

        }
        /// <summary>
        /// Android needs the parameterless constructor to create the type itself; the instance
        /// registered in OnCreate is built with the activity so that it can reach textView1.
        /// </summary>
        [BroadcastReceiver]
        public class SDKReceiver : BroadcastReceiver
        {
            AppMain bMapApiDemoMain;
            public SDKReceiver()
            {

            }
            public SDKReceiver(AppMain bMapApiDemoMain)
            {
                this.bMapApiDemoMain = bMapApiDemoMain;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                try
                {
                    String s = intent.Action;
                    Android.Util.Log.Debug(LTAG, "action: " + s);
                    // textView1 turns red for every action received; its text changes only for the
                    // two literal action strings below.
                    TextView textView = ((Activity)bMapApiDemoMain).FindViewById<TextView>(Resource.Id.textView1);
                    textView.SetTextColor(Android.Graphics.Color.Red);
                    if (s.Equals("permission check error"))
                    {
                        textView.Text = "key 验证出错! 请在 AndroidManifest.xml 文件中检查 key 设置";
                    }
                    else if (s.Equals("network error"))
                    {
                        textView.Text = "网络出错";
                    }
                }
                catch (Java.Lang.Exception ex)
                {
                    Toast.MakeText(context, "地图加载出错", ToastLength.Short).Show();
                }
            }
        }


        /// <summary>
        /// Receives the GPS updates sent through the PendingIntent from InitCurPositon, and reads
        /// the Location from the extra under the key "location".
        /// </summary>
        [BroadcastReceiver]
        public class LocationBroadCast : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                Location l = (Location)intent.Extras.Get("location");

            }
        }


        /// <summary>
        /// Chooses the popup by the title's first character: "$" opens the board image or a failure
        /// text, and anything else shows the title in a styled popup. It returns true when the
        /// click was handled and false when anything throws.
        /// </summary>
        private class IOnMarkerClickListenerImpl : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
        {
            public AppMain context;
            public IOnMarkerClickListenerImpl(AppMain context)
            {
                this.context = context;
            }

            public bool OnMarkerClick(Marker marker)
            {
                bool flag;
                try
                {
                    // An empty title makes Substring throw, which ends in the catch and a false
                    // return.
                    if (marker.Title.Substring(0,1) == "$")
                    {
                        TextView btnText = new TextView(this.context.ApplicationContext);
                        btnText.Text = "图片未加载成功！";
                        ImageView img = new ImageView(this.context.ApplicationContext);
                        img.SetMaxWidth(800);
                        img.SetMaxHeight(800);
                        img.SetScaleType(ImageView.ScaleType.FitCenter);
                        // Drops the leading "$", so "$A01" gives the board code "A01".
                        string code = marker.Title.Substring(1,marker.Title.Length-1).ToString();
                        // Makes synchronous service calls on the UI thread; an empty result means
                        // no image path was found.
                        string imginfo = context.getftpPath(code);//响应入口
                        LatLng ll = marker.Position;

                        // Lifts the anchor 55 pixels above the marker on screen and converts it
                        // back to a map position: a marker drawn at (400, 600) anchors its window
                        // at (400, 545).
                        Android.Graphics.Point p = context.mBaidumap.Projection.ToScreenLocation(ll);
                        p.Y = p.Y - 55;
                        //获取标记点的坐标
                        LatLng llInfo = context.mBaidumap.Projection.FromScreenLocation(p);
                        //为InfoWindow的点击事件添加Lister
                        IOnInfoWindowClickListenerImpl infowindowOnclick = null;
                        //背景图
                        foreach (Marker m in context.mMarkers)
                        {
                            // A click listener is attached only when the marker is in mMarkers;
                            // otherwise the window gets a null listener.
                            if (marker.Equals(m))
                            {
                                infowindowOnclick = new IOnInfoWindowClickListenerImpl(this, ll, marker);
                            }
                        }
                        // With an image path, the picture is downloaded and shown in the dialog
                        // from AlertDialogTips; mInfoWindow is replaced but not put on the map.
                        if (imginfo != string.Empty)//有图片
                        {
                            this.context.mInfoWindow = new InfoWindow(img, llInfo, infowindowOnclick);
                            this.context.AlertDialogTips(this.context.getImage(imginfo));
                        }
                        else
                        {
                            // Without a path, the failure text is shown as an info window over the
                            // marker.
                            this.context.mInfoWindow = new InfoWindow(btnText, llInfo, infowindowOnclick);
                            this.context.mBaidumap.ShowInfoWindow(this.context.mInfoWindow);
                        }

                    }
                    else
                    {
                        // Popup text style: the popup background, 30/20/30/50 padding, dark blue
                        // text at 8 points.
                        TextView popupText = new TextView(this.context.ApplicationContext);
                        popupText.SetBackgroundResource(Resource.Drawable.popup);
                        popupText.SetPadding(30, 20, 30, 50);
                        popupText.SetTextColor(Android.Graphics.Color.DarkBlue);
                        popupText.SetTextSize(Android.Util.ComplexUnitType.Pt, 8);

                        LatLng ll = marker.Position;
                        Android.Graphics.Point p = context.mBaidumap.Projection.ToScreenLocation(ll);
                        p.Y = p.Y - 55;
                        //获取标记点的坐标
                        LatLng llInfo = context.mBaidumap.Projection.FromScreenLocation(p);
                        //为InfoWindow的点击事件添加Lister
                        IOnInfoWindowClickListenerImpl infowindowOnclick = null;
                        //背景图
                        foreach (Marker m in context.mMarkers)
                        {
                            if (marker.Equals(m))
                            {
                                // The matching entry is the same marker, so the popup shows its
                                // title; if no entry matches, the text stays empty.
                                popupText.Text = m.Title;
                                infowindowOnclick = new IOnInfoWindowClickListenerImpl(this, ll, marker);
                            }
                        }
                        this.context.mInfoWindow = new InfoWindow(popupText, llInfo, infowindowOnclick);
                        this.context.mBaidumap.ShowInfoWindow(this.context.mInfoWindow);
                    }

                    // Returning true tells the map that the click was handled.
                    flag = true;
                }
                catch (System.Exception ex)
                {
                    Toast.MakeText(this.context, "图片加载出错", ToastLength.Short).Show();
                    flag = false;
                }

                return flag;
            }

        }

        /// <summary>
        /// Keeps the listener, position and marker it was made with, but a click on the info window
        /// only hides it.
        /// </summary>
        private class IOnInfoWindowClickListenerImpl : Java.Lang.Object, InfoWindow.IOnInfoWindowClickListener
        {
            IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl;
            LatLng ll;
            Marker marker;
            public IOnInfoWindowClickListenerImpl(IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl, LatLng ll, Marker marker)
            {
                this.iOnMarkerClickListenerImpl = iOnMarkerClickListenerImpl;
                this.ll = ll;
                this.marker = marker;
            }
            public void OnInfoWindowClick()
            {
                iOnMarkerClickListenerImpl.context.mBaidumap.HideInfoWindow();
            }
        }
    }
}
