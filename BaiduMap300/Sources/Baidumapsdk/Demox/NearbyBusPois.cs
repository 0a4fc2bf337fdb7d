/*
 * Finds bus stops near a coordinate passed in the launching intent and lists them. OnCreate parses
 * the lat and lng extras into curPoi, registers the nested result listener, and starts a 300-metre
 * nearby search. When results arrive, the listener adds each stop to pois and Listitems, asks for
 * its details, adds a summary line to lists, opens a dialog showing that line, and binds Listitems
 * to the list. The listener works on the activity's own collections through the reference it is
 * given.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using System.Collections.Generic;
using Java.Lang;
using Android.Widget;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Search.Busline;
using Com.Baidu.Mapapi.Model;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(ScreenOrientation =Android.Content.PM.ScreenOrientation.Sensor , Label = "@string/NearByBusStation",ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    /// <summary>
    /// 附近公交站的类，查询到之后，显示在ListView中
    /// </summary>
    public class NearbyBusPois : Activity
    {
        PoiSearch mPoiSearch;

        ListView listView;
        List<string> pois = new List<string> { };
        string cityName = "上海";
        /// <summary>
        /// Search keyword shared by the nearby search and the bound search.
        /// </summary>
        string keyword = "公交站";
        string busNo = string.Empty;

        Dictionary<string, LatLng> dics = new Dictionary<string, LatLng>();
        /// <summary>
        /// Summary lines shown in the result dialog. The same list is handed to that dialog's
        /// adapter, so tapping a row indexes this list.
        /// </summary>
        List<string> lists = new List<string>() { };
        /// <summary>
        /// Rows for the main list, added by the result listener in the same order as pois.
        /// </summary>
        List<BusStationInfo> Listitems = new List<BusStationInfo>();
        LatLng curPoi;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.NearbyBusPois);
            listView = FindViewById<ListView>(Resource.Id.table_list);
            tips();
            // The search object is created and given its listener before SearchInNearBy runs,
            // because results come only through that listener.
            mPoiSearch = PoiSearch.NewInstance();
            // Both extras must be present as numeric text, or double.Parse throws here before any
            // search starts.
            curPoi = new LatLng(double.Parse(Intent.GetStringExtra("lat")), double.Parse(Intent.GetStringExtra("lng")));
            mPoiSearch.SetOnGetPoiSearchResultListener(new onGetPoiSearchResultListener(this));
            SearchInNearBy();
            #region  返回按钮
            ImageView backbtn = FindViewById<ImageView>(Resource.Id.back_btn);
            backbtn.Click += new EventHandler(imgview_Click);
            #endregion
        }

        /// <summary>
        /// 返回按钮的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void imgview_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// 根据传入的经纬度在矩形范围内查询附近的公交站信息，纬度范围为0.01度，经度范围为0.012度
        /// </summary>
        /// <param name="page">要查询的结果页码</param>
        private void boundSearch(int page)
        {

            PoiBoundSearchOption boundSearchOption = new PoiBoundSearchOption();
            // The box spans 0.02 degrees of latitude by 0.024 of longitude around the intent's
            // coordinate. For lat 31.20 and lng 121.40, the corners are 31.19/121.388 and
            // 31.21/121.412.
            LatLng latltf = new LatLng(double.Parse(Intent.GetStringExtra("lat")) - 0.01, double.Parse(Intent.GetStringExtra("lng")) - 0.012);
            LatLng latltE = new LatLng(double.Parse(Intent.GetStringExtra("lat")) + 0.01, double.Parse(Intent.GetStringExtra("lng")) + 0.012);
            LatLngBounds bounds = new LatLngBounds.Builder()
                .Include(latltf).Include(latltE).Build();
            boundSearchOption.Bound(bounds);
            boundSearchOption.Keyword(keyword);
            // The page number picks which slice of a multi-page result the search returns.
            boundSearchOption.PageNum(page);
            mPoiSearch.SearchInBound(boundSearchOption);

        }

        /// <summary>
        /// 以curPoi为中心点，在300米范围内查询公交站
        /// </summary>
        void SearchInNearBy()
        { 
        PoiNearbySearchOption nearbyOption = new PoiNearbySearchOption();
        // The search asks for up to 50 results per page, within 300 metres of curPoi.
        nearbyOption.Location(curPoi)
                .Radius(300)
                .PageCapacity(50)
                .Keyword(keyword);
        mPoiSearch.SearchNearby(nearbyOption);
   }

        /// <summary>
        /// 用于加载数据，数据填充到ListView中
        /// </summary>
        private void listViewInit()
        {
            listView.Adapter = new BusStationViewAdapter(this, Listitems, "02");
        }

        /// <summary>
        /// ListView中每个子项的单击事件，现在还没有用到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AlertDialog dlgAlert = new AlertDialog.Builder(this, AlertDialog.ThemeHoloLight).Create();
            // Positions line up with pois because pois and Listitems are filled in the same loop.
            dlgAlert.SetMessage(pois[e.Position]);
            dlgAlert.SetTitle(pois[e.Position] + " 公交站");
            dlgAlert.SetButton("确认", new EventHandler<DialogClickEventArgs>(handllerNotingButton));
            dlgAlert.Show();
        }

        /// <summary>
        /// 一个提示框，方便扩展，没有启用
        /// </summary>
        public void tips()
        {
        }

        private void fun()
        {
            AlertDialog dlgAlert = new AlertDialog.Builder(this).Create();
            dlgAlert.SetMessage("Hello from alertDialog");
            dlgAlert.SetTitle("Alert Dialog");
            // All three buttons share one handler, so pressing any of them does the same thing.
            dlgAlert.SetButton("OK", new EventHandler<DialogClickEventArgs>(handllerNotingButton));
            dlgAlert.SetButton2("Cancel", new EventHandler<DialogClickEventArgs>(handllerNotingButton));
            dlgAlert.SetButton3("Nothing", new EventHandler<DialogClickEventArgs>(handllerNotingButton));
            dlgAlert.Show();
        }

        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {
            AlertDialog dialog = sender as AlertDialog;
            // The pressed button is looked up but nothing else happens; the dialog closes through
            // AlertDialog's normal button handling.
            var button = dialog.GetButton((int)e.Which);
        }

        void NearBySearch(List<string> lists)
        {

            AlertDialog dlgAlert = new AlertDialog.Builder(this, AlertDialog.ThemeHoloLight).Create();

            dlgAlert.SetTitle("提示");

            ListView listview = new ListView(this);
            // The dialog lists the summary lines, and tapping a line shows it in a toast.
            listview.Adapter = new AlertListViewAdapter(this, lists, "1");
            listview.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(listViewItemClick);
            dlgAlert.SetView(listview);
            dlgAlert.SetButton("确定", new EventHandler<DialogClickEventArgs>(handllerNotingButton));

            dlgAlert.Show();
        }

        private void listViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position indexes the same list given to the dialog adapter, so it stays in
            // range.
            Toast.MakeText(this, "you clicked on " + lists[(int)e.Position], ToastLength.Short).Show();

        }

        /// <summary>
        /// POI查询结果的回调，把查询到的公交站加入列表并显示
        /// </summary>
        class onGetPoiSearchResultListener : Java.Lang.Object, IOnGetPoiSearchResultListener
        {
            public NearbyBusPois context;
            public onGetPoiSearchResultListener(NearbyBusPois context)
            {
                this.context = context;
            }

            public void OnGetPoiDetailResult(PoiDetailResult p0)
            {

            }

            public void OnGetPoiResult(PoiResult result)
            {
                // A null result or any error code shows a toast and returns before anything is
                // added, so the list and dialog stay unchanged.
                if (result == null || result.Error != SearchResult.ERRORNO.NoError)
                {
                    Toast.MakeText(context, "未找到结果", ToastLength.Short).Show();
                    return;
                }
                // The summary uses the total the search reports, not the number of rows added
                // below.
                int totalNum = result.TotalPoiNum;
                int index = 0;
                foreach (PoiInfo poi in result.AllPoi)
                {
                    // The index starts at 1 and becomes the stop's BusNo.
                    index++;
                    context.pois.Add(poi.Name);
                    // A detail search is started for each stop, but OnGetPoiDetailResult is empty,
                    // so the details are not used.
                    context.mPoiSearch.SearchPoiDetail(new PoiDetailSearchOption().PoiUid(poi.Uid));
                    context.Listitems.Add(new BusStationInfo()
                    {
                        BusName = poi.Name,
                        BusAddr = poi.Address,
                        BusNo = index.ToString(),
                        Location = poi.Location
                    });
                }
                // Each result callback adds another summary line, so a second callback would show
                // both lines in its dialog.
                context.lists.Add("总共查询到" + totalNum + "个公交站信息");
                context.NearBySearch(context.lists);
                // The list is bound after the dialog opens and shows every stop gathered so far.
                context.listViewInit();
            }
        }
    }
}
