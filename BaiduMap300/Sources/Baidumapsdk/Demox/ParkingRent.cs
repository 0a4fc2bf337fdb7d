/*
 * Lists rentable parking lots fetched from CNAppService and passes a chosen lot to
 * ParkingRoutePlan. OnCreate queries lots with an empty filter in InitItems, shows a count dialog
 * and binds Listitems to the ListView. The search button queries again with the typed text and
 * binds a new adapter. FillListView turns each returned lot into a numbered TableItem, and tapping
 * a row sends its coordinates along with the start coordinates this activity received in its
 * intent. ParkInfo describes a lot record for data-contract serialization.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Runtime.Serialization;
using RALVENEX.Baidumapsdk.demo.WebReference;
using Android.Content.PM;
using Com.Baidu.Mapapi.Model;
using Android.Graphics;
using System.Collections.Generic;
using Android.Net;
using Android.Graphics.Drawables;
using TelneLor.Communication.Entity.ObvaLor;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    //查询 jsonstring to json
    [DataContract()]
    public class ParkInfo
    {
        /// <summary>
        /// Each property is serialized under its own name; coordinates and fee are strings, while
        /// the counts are integers.
        /// </summary>
        [DataMember()]
        public string Id { get; set; }
        [DataMember()]
        public string ParkNo { get; set; }
        [DataMember()]
        public string ParkName { get; set; }
        [DataMember()]
        public string District { get; set; }
        [DataMember()]
        public string ParkAddr { get; set; }
        [DataMember()]
        public int TotalNum { get; set; }
        [DataMember()]
        public string OpenTime { get; set; }
        [DataMember()]
        public int SignNum { get; set; }
        [DataMember()]
        public string OpenNTime { get; set; }
        [DataMember()]
        public string ParkType { get; set; }
        [DataMember()]
        public string Lng { get; set; }
        [DataMember()]
        public string Lat { get; set; }
        [DataMember()]
        public string Fee { get; set; }
        [DataMember()]
        public int CurNum { get; set; }
        [DataMember()]
        public string LXPhone { get; set; }
        [DataMember()]
        public string Remark { get; set; }
        [DataMember()]
        public string IsHire { get; set; }

    }

    [Activity(Label = "", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Sensor)]
    public class ParkingRent : Activity
    {
        private ListView listView;
        private EditText edtview;
        /// <summary>
        /// Backs the list adapter; a row click indexes it by position, so it must stay in the same
        /// order as the adapter shows.
        /// </summary>
        private List<TableItem> Listitems = new List<TableItem>();
        private List<string> Itemlists = new List<string>();
        /// <summary>
        /// Start coordinates as strings from the "lat" and "lng" extras, passed on unchanged to the
        /// route screen.
        /// </summary>
        private string startLat = string.Empty;
        private string startlnt = string.Empty;
        private CNAppService cnservice = new CNAppService();
        private List<ParkInfo> lists = new List<ParkInfo>();
        private ParkInfoResult pir = new ParkInfoResult();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Runs before SetContentView and before startLat and startlnt are read, so the first
            // FillListView sees both still empty.
            InitItems();
            SetContentView(Resource.Layout.ParkingMap);
            listView = FindViewById<ListView>(Resource.Id.parkinglistView);

            startLat= Intent.GetStringExtra("lat");
            startlnt = Intent.GetStringExtra("lng");

            //定义控件属性
            TextView txtview = FindViewById<TextView>(Resource.Id.title_text);
            txtview.Text = "停车错时租用";
            ImageView imgViewsearch = FindViewById<ImageView>(Resource.Id.seachimgBtn);// 查找
            imgViewsearch.Visibility = ViewStates.Invisible;

            ImageView imgView = FindViewById<ImageView>(Resource.Id.btnBack);// 返回 
            imgView.Click += imgview_Click;
           

            Button btnSearch = FindViewById<Button>(Resource.Id.btnSearch);// 查找
            btnSearch.Click += btnSearch_Click;
            edtview = FindViewById<EditText>(Resource.Id.edtsearch);
            // Binds the list that InitItems has already filled.
            InitListView(Listitems);


        }
        private void imgview_Click(object sender, EventArgs e)
        {
            
            
                Finish();
            

        }
      
        private void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            TableItem t = Listitems[e.Position];
            Android.Widget.Toast.MakeText(this, t.Heading, ToastLength.Short).Show();
            // Passes the tapped row's name, address, count and end coordinates, with an empty
            // string as tel.
            TransferUrl(t.Heading, t.SubHeading, t.ParkingNum, "", t.endLat, t.endlnt);
            
            
        }
        public void TransferUrl(string Name, string address, string curNum, string tel, string endLat, string endlnt)
        {
            Intent intent = null;
           
                intent = new Intent(this, typeof(ParkingRoutePlan));
                intent.PutExtra("startLat", startLat);//起点纬度
                intent.PutExtra("startlnt", startlnt);//起点经度
                intent.PutExtra("endLat", endLat);//停车点纬度
                intent.PutExtra("endlnt", endlnt);//停车点经度
                intent.PutExtra("Name", Name);
                intent.PutExtra("address", address);
                intent.PutExtra("curNum", curNum);
                intent.PutExtra("Isflag", "0");
                StartActivity(intent);
           
        }
        /// <summary>
        /// 初始化停车记录
        /// </summary>
        private void InitItems()
        {
            TableItem item = new TableItem();
            try
            {
                // Empty filter string; any exception from the call shows the network toast and
                // leaves the list empty.
                cnservice.QueryParkingRateInfo(string.Empty, out pir);
            }
            catch (System.Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return;
            }
            // A missing or empty result stops before the dialog and before any rows are added.
            if (pir.ParkInfoList == null || pir.ParkInfoList.Length <1)
            {
                Toast.MakeText(this, "没有查询到可租用的停车场!", ToastLength.Short).Show();
                return; 
            }
            Itemlists.Clear();
            // The dialog shows one line with the count; 8 lots give a message containing 8.
            Itemlists.Add("总共查询到可租用停车场" + pir.ParkInfoList.Length.ToString() + "条记录");
            AlertDialogTips(Itemlists);

            FillListView(pir,"0");

        }

        /// <summary>
        /// 初始化首页面
        /// </summary>
        /// <param name="Listitems"></param>
        private void InitListView(List<TableItem> Listitems)
        {
            listView = FindViewById<ListView>(Resource.Id.parkinglistView);
            listView.Adapter = new HomeScreenAdapter(this, Listitems, "02");
            listView.ItemClick += new EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>(OnListItemClick);
            listView.FastScrollEnabled = true;
        }
        void btnSearch_Click(object sender, EventArgs e)
        {
            // Cleared first because FillListView only appends.
            Listitems.Clear();
            try
            {
                cnservice.QueryParkingRateInfo(edtview.Text.Trim(), out pir);
            }
            catch (System.Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return;
            }
            FillListView(pir,"0");
            // A new adapter over the same list makes the refilled rows appear.
            listView.Adapter = new HomeScreenAdapter(this, Listitems, "02");
            listView.RefreshDrawableState();
        }
        //UI列表赋值
        private void FillListView(ParkInfoResult pir,string type)
        {
            int pid = 0;
            float Mydistance = 0;
            LatLng curPoi = null;
            // Parsed only when both are non-empty; double.Parse throws on non-numeric text.
            if (startLat != string.Empty && startlnt != string.Empty)
            {
             curPoi = new LatLng(double.Parse(startLat), double.Parse(startlnt));
            }

            // A null result or list leaves Listitems unchanged.
            if (pir == null || pir.ParkInfoList == null)
            {
                return;
            }
         
           
                foreach (TelneLor.Communication.Entity.ObvaLor.ParkInfo info in pir.ParkInfoList)
                 {
                    // Numbering starts at 1, so the third lot is headed "3." followed by its name.
                    pid += 1;
                   
                    if (info.Lat == string.Empty || info.Lng == string.Empty)
                    {
                        Mydistance = 0;
                    }

                    Listitems.Add(new TableItem
                    {
                        Heading = pid.ToString() + "." + info.ParkName
                       
                        ,
                        SubHeading = info.ParkAddr,
                        FEE=info.Fee,
                        ParkingNum = info.CurNum.ToString(),
                        endLat = info.Lat,
                        endlnt = info.Lng,

                        Distance = Mydistance.ToString()

                    });

                }
               
                

        }
        /// <summary>
        /// Shows the messages as rows of a ListView inside a dialog with a single OK button.
        /// </summary>
        private void AlertDialogTips(List<string> lists)
        {
            AlertDialog dlg = new AlertDialog.Builder(this, AlertDialog.ThemeHoloLight).Create();
            dlg.SetTitle("提示");
            ListView title = new ListView(this);
            title.Adapter = new AlertListViewAdapter(this, lists, "1");
            title.ItemClick += listViewItemClick;
            dlg.SetView(title);
            dlg.SetButton("确定", handllerNotingButton);
            dlg.Show();
        }

        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {
            AlertDialog btn = sender as AlertDialog;
            var selButton = btn.GetButton((int)e.Which);

        }
        private void listViewItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {


        }


    }
}
