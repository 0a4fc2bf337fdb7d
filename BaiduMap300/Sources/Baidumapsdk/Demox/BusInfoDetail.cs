/*
 * Shows the stations and the first and last departure times of one bus line, named by the "BusNum"
 * extra. Two independent paths fill the screen. The search path runs through callbacks: a POI
 * search for the line number in cityName returns to OnGetPoiResult, which keeps the uids of bus
 * and subway line results and calls SearchNextBusline. That method requests one line's details,
 * and OnGetBusLineResult copies the line's station titles into pois and rebuilds the list. The
 * timetable path, getBusRunTime, calls CNService directly from OnCreate, parses the XML reply into
 * businfos and writes the times to busTime, while btnChange_Click reverses the station order and
 * swaps the two ends' times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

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
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Route;
using Android.Graphics;
using RALVENEX.Baidumapsdk.demo.BusInfoService;
using RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(Label = "@string/BusInfoDetail", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BusInfoDetail : Activity, IOnGetPoiSearchResultListener, IOnGetBusLineSearchResultListener, BaiduMap.IOnMapClickListener
    {
        private int nodeIndex = -2;
        private BusLineResult route = null; //保存公交线路数据的变量
        private PoiSearch mSearch = null; // 搜索模块，也可去掉地图模块独立使用
        private BusLineSearch mBusLineSearch = null;
        /// <summary>
        /// Rows shown in the list, rebuilt from pois by convertToBusStaionItem; the adapter is
        /// handed this same list object.
        /// </summary>
        private List<BusStationInfo> Listitems = new List<BusStationInfo>();

        private TextView tvStart;
        private TextView tvEnd;
        private ListView listView;

        /// <summary>
        /// Station names in the current direction of travel; btnChange_Click reverses them in
        /// place, so index 0 is always the station shown as the start.
        /// </summary>
        private List<string> pois = new List<string>(); //BusLine的公交车站名称
        private List<string> busLineIDList;//线路List
        /// <summary>
        /// Index in busLineIDList of the next line uid to request; SearchNextBusline advances it
        /// and wraps it back to 0.
        /// </summary>
        private int busLineIndex = 0;
        /// <summary>
        /// City used by both the POI search and the bus line search.
        /// </summary>
        private string cityName = "上海";
        private string busNo = string.Empty;

        private TextView busTime;
        public CNService cnservice = new CNService();
        /// <summary>
        /// Timetable fields from CNService. Each is null until getBusRunTime finds the matching
        /// element, and btnChange_Click swaps the start and end times.
        /// </summary>
        private BusLinsInfo businfos = new BusLinsInfo();



        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_businfodetail);

            this.Title = "公交线路查询";
            busLineIDList = new List<string>();
             // Null if the activity was started without this extra.
             busNo = Intent.GetStringExtra("BusNum") ;

            // 初始化搜索模块，注册事件监听
            mSearch = PoiSearch.NewInstance();
            mSearch.SetOnGetPoiSearchResultListener(this);
            CitySearch(mSearch, busNo);

            //公交线路搜索模块，也可去掉地图模块独立使用
            mBusLineSearch = BusLineSearch.NewInstance();
            mBusLineSearch.SetOnGetBusLineSearchResultListener(this);

            busLineIDList = new List<string>();

            tvStart = FindViewById<TextView>(Resource.Id.direction);
            tvEnd = FindViewById<TextView>(Resource.Id.time);
            TextView tvBusNo = FindViewById<TextView>(Resource.Id.direction1);
            tvBusNo.Text = busNo + "路";
            listView = FindViewById<ListView>(Resource.Id.ListView01);
            Button btnChange = FindViewById<Button>(Resource.Id.btnChange);
            btnChange.Click += new EventHandler(btnChange_Click);

            ImageView imgview = FindViewById<ImageView>(Resource.Id.imgback);
            imgview.Click += new EventHandler(imgview_Click);
            busTime = FindViewById<TextView>(Resource.Id.busTime);
            // Passes the label text, which is busNo with the line suffix appended, so for "49" the
            // service receives "49路".
            getBusRunTime(tvBusNo.Text);
        }

        /// <summary>
        /// Calls CNService synchronously on the calling thread, wraps the reply in an XML
        /// declaration and copies the first occurrence of each known element, wherever it sits in
        /// the tree, into businfos; missing elements leave their fields unchanged. Any exception,
        /// whether from the service or from malformed XML, is caught and only a toast is shown,
        /// leaving busTime as it was.
        /// </summary>
        public void getBusRunTime(string BusNo)
        {

            try
            {
                string BusInfomation = cnservice.ReturnBusEssentialInformation(BusNo);

                string result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + BusInfomation;

                XmlDataDocument doc = new XmlDataDocument();
                // With no resolver, external resources named in the reply are not fetched while it
                // loads.
                doc.XmlResolver = null;
                doc.LoadXml(result);

                XmlNodeList list1 = doc.GetElementsByTagName("start_earlytime");
                if (list1 != null && list1.Count > 0)
                {
                    businfos.start_earlytime = list1[0].InnerText.Trim();
                }
                XmlNodeList list2 = doc.GetElementsByTagName("start_latetime");
                if (list2 != null && list2.Count > 0)
                {
                    businfos.start_latetime = list2[0].InnerText.Trim();
                }
                XmlNodeList list3 = doc.GetElementsByTagName("start_stop");
                if (list3 != null && list3.Count > 0)
                {
                    businfos.start_stop = list3[0].InnerText.Trim();
                }
                XmlNodeList list4 = doc.GetElementsByTagName("end_stop");
                if (list4 != null && list4.Count > 0)
                {
                    businfos.end_stop = list4[0].InnerText.Trim();
                }
                XmlNodeList list5 = doc.GetElementsByTagName("end_earlytime");
                if (list5 != null && list5.Count > 0)
                {
                    businfos.end_earlytime = list5[0].InnerText.Trim();
                }
                XmlNodeList list6 = doc.GetElementsByTagName("end_latetime");
                if (list6 != null && list6.Count > 0)
                {
                    businfos.end_latetime = list6[0].InnerText.Trim();
                }
                XmlNodeList list7 = doc.GetElementsByTagName("line_id");
                if (list7 != null && list7.Count > 0)
                {
                    businfos.line_id = list7[0].InnerText.Trim();
                }
                XmlNodeList list8 = doc.GetElementsByTagName("line_name");
                if (list8 != null && list8.Count > 0)
                {
                    businfos.line_name = list8[0].InnerText.Trim();
                }

                StringBuilder strbuider = new StringBuilder();
                // Only the four times are shown, and a time that is still null prints as nothing,
                // giving "首:-末:".
                strbuider.AppendLine("起始站: " + "首:" + businfos.start_earlytime + "-末:" + businfos.start_latetime + "终点站: " + "首:" + businfos.end_earlytime + "-末:" + businfos.end_latetime);
                busTime.Text = strbuider.ToString();
            }
            catch (Exception)
            {
                Toast.MakeText(this, "公交接口查询出错", ToastLength.Short).Show();
            }
            
            
        }

        private void imgview_Click(object sender, EventArgs e)
        {
            Finish();
        }


        private void btnChange_Click(object sender, EventArgs e)
        {
            // Does nothing until a bus line result has filled pois.
            if(pois.Count>0)
            {
            // The labels are set before the reverse: with pois [A, B, C], start becomes C and end
            // becomes A, then pois turns into [C, B, A] and the list is renumbered from 1 at C.
            tvStart.Text = pois[pois.Count - 1];
            tvEnd.Text = pois[0];

            pois.Reverse();
            convertToBusStaionItem(pois);
            listView.Adapter = new BusStationViewAdapter(this, Listitems, "01");
                //起始站和终点站的首末班时间随方向互换
                string earlytime = businfos.start_earlytime;
                // Swaps through temporaries, so pressing the button twice restores the original
                // times as well as the original order.
                string latetime = businfos.start_latetime;
                businfos.start_earlytime = businfos.end_earlytime;
                businfos.start_latetime = businfos.end_latetime;
                businfos.end_earlytime = earlytime;
                businfos.end_latetime = latetime;
                StringBuilder strbuider = new StringBuilder();
                strbuider.AppendLine("起始站: " + "首:" + businfos.start_earlytime + "-末:" + businfos.start_latetime + "  终点站: " + "首:" + businfos.end_earlytime + "-末:" + businfos.end_latetime);
                busTime.Text = strbuider.ToString();
            }
        }


        private void listViewInit()
        {
            convertToBusStaionItem(pois);
            listView.Adapter = new BusStationViewAdapter(this, Listitems, "01");
        }

        /// <summary>
        /// Numbering is one-based because i is incremented before use, so the first station gets Id
        /// "1"; every row carries the same busNo.
        /// </summary>
        private void convertToBusStaionItem(List<string> pois)
        {
            Listitems.Clear();
            int i = 0;
            foreach (string name in pois)
            {
                i++;
                Listitems.Add(new BusStationInfo
                {
                    Id = i.ToString(),
                    BusNo = busNo,
                    BusName = name
                });
            }
        }

        /// <summary>
        /// e.Position indexes Listitems directly because the adapter shows that list unfiltered and
        /// in order.
        /// </summary>
        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            BusStationInfo o = Listitems[e.Position];

            Toast toast = Toast.MakeText(this, o.BusName, ToastLength.Short);
            toast.Show();
        }

        /// <summary>
        /// The result arrives in OnGetPoiResult, since this activity is the registered listener.
        /// </summary>
        private void CitySearch(PoiSearch poisearch, string busNo)
        {
            poisearch
           .SearchInCity(new PoiCitySearchOption()
               .City(cityName)
               .Keyword(busNo));
        }

        /// <summary>
        /// On a null or failed result only a toast appears, and any stations loaded earlier stay.
        /// Otherwise pois is rebuilt from the line's stations, the end labels are set when there is
        /// at least one station, and the list is rebuilt, empty if the line has no stations.
        /// </summary>
        public void OnGetBusLineResult(BusLineResult result)
        {
            if (result == null || result.Error != SearchResult.ERRORNO.NoError)
            {
                Toast.MakeText(this, "抱歉，未找到结果", ToastLength.Long).Show();
                return;
            }


            route = result;

            pois.Clear();
            foreach (BusLineResult.BusStation sation in route.Stations)
            {
                pois.Add(sation.Title);
            }
            if (pois.Count >0)
            {
                tvStart.Text = pois[0];
                tvEnd.Text = pois[pois.Count - 1];

            }
            
            listViewInit();
        }
        /// <summary>
        /// Collects the uids of bus and subway line results in result order, then requests the
        /// first. With no such results, busLineIDList stays empty and no line search is made.
        /// </summary>
        public void OnGetPoiResult(PoiResult result)
        {
            if (result == null
                || result.Error != SearchResult.ERRORNO.NoError)
            {
                Toast.MakeText(this, "抱歉，未找到结果", ToastLength.Long).Show();
                return;
            }
            foreach (PoiInfo info in result.AllPoi)
            {//如果搜索到的POI点是公交车或者地铁
                if (info.Type == PoiInfo.POITYPE.BusLine
                        || info.Type == PoiInfo.POITYPE.SubwayLine)
                {
                    busLineIDList.Add(info.Uid);
                }
            }
            //任意选择一条公交线路搜索，并罗列公交站   
            SearchNextBusline(null);
            route = null;
        }
        /// <summary>
        /// Export registers this method with the Java runtime under its own name, with the View
        /// parameter that Android click handlers use, so it can also be invoked from the Java side.
        /// </summary>
        [Java.Interop.Export]
        public void SearchNextBusline(View v)
        {
            // Wraps around: with three uids, successive calls request indexes 0, 1 and 2, then 0
            // again.
            if (busLineIndex >= busLineIDList.Count)
            {
                busLineIndex = 0;
            }

            // With an empty list the index stays 0 and no request is sent.
            if (busLineIndex >= 0 && busLineIndex < busLineIDList.Count && busLineIDList.Count > 0)
            {
                mBusLineSearch.SearchBusLine(new BusLineSearchOption().City(cityName).Uid(busLineIDList[busLineIndex]));
                busLineIndex++;
            }
        }

        public void OnGetPoiDetailResult(PoiDetailResult result)
        {
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Releases both search instances before the base teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            mSearch.Destroy();
            mBusLineSearch.Destroy();
            
            base.OnDestroy();
        }

        public void OnMapClick(LatLng p0)
        {
        }

        public bool OnMapPoiClick(MapPoi p0)
        {
            return false;
        }
    }
}
