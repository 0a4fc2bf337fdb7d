/*
 * Lists parking lots from a web service and lets the user pick shopping-mall or roadside lots, see
 * them on a map, or start route planning to one. OnCreate reads the start coordinate from the
 * launching intent; InitItems then queries both lot kinds and opens a dialog showing their counts.
 * Picking a row or confirming sets state, turns the matching result into TableItem rows with
 * FillListView, and binds them with InitListView. The search button re-queries by keyword for the
 * current state, and a row click hands that lot to ParkingRoutePlan through TransferUrl. The
 * results pirshop and pirRoad and the three row lists are shared by all of these handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using System.IO;
using RALVENEX.Baidumapsdk.demo.WebReference;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Utils;
using Newtonsoft.Json;
using TelneLor.Communication.Entity.ObvaLor;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
	/// <summary>
	/// The title is set in code in OnCreate, so the label here is empty. Orientation and keyboard
	/// changes are declared as handled by the activity itself.
	/// </summary>
	[Activity (Label = "", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation|Android.Content.PM.ConfigChanges.KeyboardHidden)]
	public class HomeScreen : Activity
    {
        /// <summary>
        /// 显示停车场查询数据
        /// </summary>
        ListView listView;
        /// <summary>
        /// 当前列表的单击事件处理（重新加载列表时替换）
        /// </summary>
        EventHandler<AdapterView.ItemClickEventArgs> itemClick;
        /// <summary>
        /// Rows for the general, shopping-mall and roadside queries. FillListView adds to them only
        /// with type "0", "1" and "2" and never clears them, so callers clear them first.
        /// </summary>
        List<TableItem> Listitems = new List<TableItem>();
        List<TableItem> Listshop = new List<TableItem>();
        List<TableItem> ListRoad = new List<TableItem>();
        /// <summary>
        /// 上一个页面直接获取的起始路线
        /// </summary>
        string startLat = string.Empty;
        /// <summary>
        /// Longitude partner of startLat, read from the "lng" extra. Both stay strings until
        /// FillListView parses them to work out distances.
        /// </summary>
        string startlnt = string.Empty;
        /// <summary>
        /// 警告框选择警告数据
        /// </summary>
        private List<string> Itemlists = new List<string> { };
        /// <summary>
        /// 用于弹出警告框
        /// </summary>
        AlertDialog dlgAlert;
        /// <summary>
        /// 调用Web服务
        /// </summary>
        RALVENEX.Baidumapsdk.demo.WebReference.CNAppService cnservice = new RALVENEX.Baidumapsdk.demo.WebReference.CNAppService();
        List<ParkInfo> lists = new List<ParkInfo>();

        /// <summary>
        /// 用于存储查询后的停车数据
        /// </summary>
        TelneLor.Communication.Entity.ObvaLor.ParkInfoResult pir = new TelneLor.Communication.Entity.ObvaLor.ParkInfoResult();
        /// <summary>
        /// Latest shopping-mall and roadside results. The service calls replace them through their
        /// out parameters, and ToMap_Click sends one of them to the map screen.
        /// </summary>
        TelneLor.Communication.Entity.ObvaLor.ParkInfoResult pirshop = new TelneLor.Communication.Entity.ObvaLor.ParkInfoResult();
        TelneLor.Communication.Entity.ObvaLor.ParkInfoResult pirRoad = new TelneLor.Communication.Entity.ObvaLor.ParkInfoResult();

        /// <summary>
        /// 标记类型，是查询商场停车场还是道路停车场
        /// </summary>
        string state = string.Empty;

        /// <summary>
        /// 要显示的查询结果的ListView对象
        /// </summary>
        EditText edtview;
        ListView handlistview;
       

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.HomeScreen);
            // These must be read before InitItems, because the dialog it opens leads to
            // FillListView, which uses them to measure distances.
            startLat= Intent.GetStringExtra("lat");
            startlnt = Intent.GetStringExtra("lng");
            InitItems();
            #region  
            TextView text = FindViewById<TextView>(Resource.Id.title);
            text.Text = "停车诱导";//界面标题
            ImageView backbtn = FindViewById<ImageView>(Resource.Id.back_btn);
            backbtn.Click += new EventHandler(imgview_Click);//返回按钮处理

            Button searchbtn = FindViewById<Button>(Resource.Id.do_search);    
            searchbtn.Click += new EventHandler(btnSearch_Click);//查询按钮处理
            edtview = FindViewById<EditText>(Resource.Id.edtview);//查询框控件定义

            ImageView mapView = FindViewById<ImageView>(Resource.Id.mapView);//地图界面查询切换
            mapView.Click += new EventHandler(ToMap_Click);

            #endregion
        }

        /// <summary>
        /// 点击查看地图按钮的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToMap_Click(object sender, EventArgs e)
        {
            String res = String.Empty;
            // Any state other than "shop", including the empty starting state, sends the roadside
            // results to the map.
            if (state == "shop")
            {
                // Json.NET turns a null ParkInfoList into the text "null", so the map screen can
                // still get an extra when a query returned nothing.
                res = JsonConvert.SerializeObject(pirshop.ParkInfoList);
            }
            else
            {
                 res = JsonConvert.SerializeObject(pirRoad.ParkInfoList);
            }
            Intent toMap = new Intent(this, typeof(ParkingsMap));
            // The state string is used as the extra's key, so the map screen gets the data under
            // "shop", "road" or an empty key.
            toMap.PutExtra(state, res);
            StartActivity(toMap);
        }

        
 


        /// <summary>
        /// 转入ListView
        /// </summary>
        /// <param name="Listitems">ListView类，这里存储要显示的数据中停车场信息</param>
        /// <param name="type">某些地方需要显示不同的布局，所以这里之所以类型标记，布局数据等都一样，只是界面显示不同，便于扩展</param>
        private void InitListView(List<TableItem> Listitems,string type)
        {
            // The same ListView is rebound on every load. Only its adapter and click handler
            // change.
            listView = FindViewById<ListView>(Resource.Id.table_list);

            listView.Adapter = new HomeScreenAdapter(this, Listitems, type);
            // The previous handler is removed before it is replaced, so reloading the list never
            // stacks handlers. Removing a null delegate does nothing, so the first call is
            // harmless.
            listView.ItemClick -= itemClick;
            // The lambda captures this call's list and type, so a click indexes the rows that are
            // actually bound, and road rows pass "03" on to TransferUrl.
            itemClick = (sender, args) =>
            {
                int pos = args.Position;
                var pitem = Listitems[pos];
                Toast.MakeText(this, pitem.Heading, ToastLength.Short).Show();
                TransferUrl(pitem.Heading, pitem.SubHeading, pitem.ParkingNum, string.Empty, pitem.endLat, pitem.endlnt, type);
            };
            listView.ItemClick += itemClick;
            listView.FastScrollEnabled = true;
        }



        /// <summary>
        /// 查询按钮处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSearch_Click(object sender, EventArgs e)
        {
            // All three lists are cleared because FillListView only appends. Without this, each
            // search would add a second, renumbered copy of the rows.
            Listshop.Clear();
            ListRoad.Clear();
            Listitems.Clear();

            try
            {
                // State picks the service call and the row layout. Shopping-mall and general
                // results use layout "01"; roadside results use "03". The empty state, before any
                // dialog choice, runs the general query.
                if (state == "shop")
                {
                  cnservice.QueryShopParkingInfo(edtview.Text.Trim(),out pirshop);
                  FillListView(pirshop, "1");
                  InitListView(Listshop,"01");
                  listView.RefreshDrawableState();
                }
                else if (state == "road")
                {
                 cnservice.QueryRoadParkingInfo(edtview.Text.Trim(),out pirRoad);
                 FillListView(pirRoad, "2");
                 InitListView(ListRoad,"03");
                 listView.RefreshDrawableState();
                }
                else
                {
                cnservice.QueryParkingInfo(edtview.Text.Trim(), out pir);
                FillListView(pir, "0");
                InitListView(Listitems, "01");
                listView.RefreshDrawableState();
                }
            }
            catch (Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
            }
        }
      
        /// <summary>
        /// 返回按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void imgview_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// 界面图标按钮的单击事件，没有进行事件处理，有待于扩展
        /// </summary>
        public void test()
        {
            // Builds a tip dialog in code: the tip layout is inflated, its title set, and its list
            // filled with this one-entry array through the CustomerDialog row layout.
            string[] arrytest = new string[] { "设为铃声" };
            View view = LayoutInflater.Inflate(Resource.Layout.AlertDialogTips, null);
            TextView tvTitle = view.FindViewById<TextView>(Resource.Id.tvTitle);
            tvTitle.Text = "提示";
            ListView ltview = (ListView)view.FindViewById(Resource.Id.table_list);
            ltview.Adapter = new ArrayAdapter(this, Resource.Layout.CustomerDialog, arrytest);
            // The inflated view becomes the dialog's whole body.
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            builder.Create();
            builder.Show();
        }




        /// <summary>
        /// 弹出警告框，用于从商场停车场和道路停车场选择可以查询的模式，在点击确认的时候可以选中的父项
        /// </summary>
        /// <param name="lists">为警告框的数据</param>
        private void AlertDialogTips(List<string> lists)
        {
                     
            // The dialog is kept in a field so listViewItemClick can dismiss it after a row is
            // chosen.
            dlgAlert = new AlertDialog.Builder(this, AlertDialog.ThemeHoloLight).Create();
           
            dlgAlert.SetTitle("提示");
            //按钮响应
            ListView listview = new ListView(this);
            // Row order follows the count strings: position 0 is the shopping-mall row, and every
            // other position counts as roadside.
            listview.Adapter = new AlertListViewAdapter(this, lists, "1");
            listview.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(listViewItemClick);//listview每个子项的单击事件处理
            dlgAlert.SetView(listview);
            // A new list is made each time the dialog opens; the confirm handler gives it an
            // adapter.
            handlistview=new ListView(this);//表头的声明
            // Confirming without tapping a row is handled like picking the shopping-mall row.
            dlgAlert.SetButton("确定", new EventHandler<DialogClickEventArgs>(handllerNotingButton));

            dlgAlert.Show();
        }

        /// <summary>
        /// 警告框中确认按钮的处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handllerNotingButton(object sender, DialogClickEventArgs e)
        {
            AlertDialog dialog = sender as AlertDialog;
            var button = dialog.GetButton((int)e.Which);
            // Listshop is still empty at this point because InitItems cleared it right after
            // opening the dialog, so numbering starts at 1.
            FillListView(pirshop, "1");
            handlistview.Adapter=new HomeScreenAdapter(this,Listshop,"01");
            state="shop";
            InitListView(Listshop, "01");
        }


        /// <summary>
        /// 警告框中listview每个子项的单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ListView listview = sender as ListView;
            // Position 0 is the shopping-mall count line, because InitItems adds it first.
            if (e.Position == 0)
            {
                FillListView(pirshop, "1");
                // The dialog's own list is given the chosen rows as well, just before the dialog
                // is closed.
                listview.Adapter = new HomeScreenAdapter(this, Listshop, "01");
                state = "shop";
                InitListView(Listshop, "01");
            }
            else
            {
                FillListView(pirRoad, "2");
                listview.Adapter = new HomeScreenAdapter(this, ListRoad, "01");
                state = "road";
                // Roadside rows are bound with layout "03", which shows only address and distance,
                // even though the dialog list above used "01".
                InitListView(ListRoad, "03");
            }
            listview.RefreshDrawableState();
           
            // dlgAlert is the field set by AlertDialogTips. This relies on that dialog being the
            // one the tapped list lives in.
            dlgAlert.Dismiss();
        }


        /// <summary>
        /// 转入路线规划界面，点击导航的时候是通过Intent实现的
        /// </summary>
        /// <param name="Name">目的地名称</param>
        /// <param name="address">目的地地址</param>
        /// <param name="curNum">目的地空置率，就是空置位置数量</param>
        /// <param name="tel">默认都没有电话，方便扩展</param>
        /// <param name="endLat">目的地的纬度</param>
        /// <param name="endlnt">目的地的经度</param>
        /// <param name="type">类型，便于扩展</param>
        public void TransferUrl(string Name,string address,string curNum,string tel,string endLat,string endlnt,string type)
        {
           
            Intent intent = new Intent(this, typeof(ParkingRoutePlan));            
            // The start point is passed on exactly as this screen received it, so it stays empty
            // if the launching intent had no lat/lng.
            intent.PutExtra("startLat", startLat);
            intent.PutExtra("startlnt", startlnt);

            intent.PutExtra("endLat", endLat);
            intent.PutExtra("endlnt", endlnt);
            intent.PutExtra("Name", Name);
            intent.PutExtra("address", address);
            intent.PutExtra("curNum", curNum);
            intent.PutExtra("tel", tel);
            // Only rows bound with type "01" (shopping-mall and general) add Isflag; roadside rows
            // ("03") arrive without it.
            if (type == "01")
            {
                intent.PutExtra("Isflag", "0");
            }
           
            StartActivity(intent);
        }
        private void InitItems()
        {
            try
            {
                // Both lot kinds are queried with an empty keyword. If either call throws, the
                // method returns after a toast and no dialog is shown.
                cnservice.QueryShopParkingInfo(string.Empty, out pirshop);
                cnservice.QueryRoadParkingInfo(string.Empty, out pirRoad);
            }
            catch (Exception)
            {
                Toast.MakeText(this, "请检查网络是否开启！", ToastLength.Short).Show();
                return;
            }
            // The method stops only when both lists are null or empty. If either has rows, the
            // dialog opens and a null list is counted as 0; for example, 5 mall lots and a null
            // road list give counts of 5 and 0.
            if (pirshop.ParkInfoList == null || pirshop.ParkInfoList.Length <1)
            {

                if (pirRoad.ParkInfoList == null || pirRoad.ParkInfoList.Length <1)
                {
                    Toast.MakeText(this, "没有查询到停车场数据!", ToastLength.Short).Show();
                 
                    return;
                }

            }
            Itemlists.Clear();
            // The shopping-mall line must come first, because the dialog's click handler treats
            // position 0 as shopping-mall.
            Itemlists.Add("查询到商场停车场" + (pirshop.ParkInfoList == null ? 0 : pirshop.ParkInfoList.Length).ToString() + "条记录");
            Itemlists.Add("查询到道路停车场" + (pirRoad.ParkInfoList == null ? 0 : pirRoad.ParkInfoList.Length).ToString() + "条记录");
            AlertDialogTips(Itemlists);

            // Clearing after the dialog is shown works because rows are filled only when the user
            // acts on the dialog later. This leaves the lists empty for that first fill.
            Listitems.Clear();
            Listshop.Clear();
            ListRoad.Clear();

        }


        /// <summary>
        /// 用于填充数据
        /// </summary>
        /// <param name="pir">查询的数据结果，通过Web服务的接口用于查询</param>
        /// <param name="type">类型，0:查询表示，查询附近的停车场；1：查询表示商场停车场；2；查询表示道路停车场，本表示暂时没有还到</param>
        private void FillListView(ParkInfoResult pir,string type)
        {
            // The counter goes up for every record, including those without coordinates, so row
            // numbers match the record's position in the result starting at 1.
            int i = 0;
            String rdistance = "0";
            LatLng curLatlnt = null;
            // With no start point, curLatlnt stays null and is passed to the distance call as it
            // is.
            if (startLat != string.Empty && startlnt != string.Empty)
            {
                curLatlnt = new LatLng(double.Parse(startLat), double.Parse(startlnt));
            }
            LatLng Latlnt = null;
            // A null result or null list adds no rows, and the lists keep whatever they already
            // held.
            if (pir == null || pir.ParkInfoList == null)
            {
               return;
            }
            foreach (var p in pir.ParkInfoList)
            {
                i++;
                // Only records with both coordinates get a distance; the others show "0".
                if (p.Lat != string.Empty && p.Lng != string.Empty)
                {
                    Latlnt = new LatLng(double.Parse(p.Lat, CultureInfo.InvariantCulture), double.Parse(p.Lng, CultureInfo.InvariantCulture));
                    double dis = DistanceUtil.GetDistance(curLatlnt, Latlnt);
                    rdistance = dis.ToString();
                    // The distance is taken as metres and turned into kilometres with one decimal;
                    // 2345.6 becomes 2.3456 and then "2.3". The adapter adds the "km" suffix.
                    double d = double.Parse(rdistance) / 1000.0;
                    rdistance = d.ToString("f1");
                }
                else
                {
                    rdistance = "0";
                }

                // A type outside "0", "1" and "2" adds nothing.
                switch (type)
                {
                    case "0":
                        Listitems.Add(new TableItem()
                        {
                            Heading = i.ToString() + "." + p.District + p.ParkNo,
                            SubHeading = p.ParkAddr,
                            FEE = p.Fee,
                            ParkingNum = p.CurNum.ToString(),
                            endLat = p.Lat,
                            endlnt = p.Lng,
                            Distance = rdistance.ToString()
                        });
                        break;
                    case "1":
                        Listshop.Add(new TableItem()
                        {
                            Heading = i.ToString() + "." + p.ParkName,
                            SubHeading = p.ParkAddr,
                            FEE = p.Fee,
                            ParkingNum = p.CurNum.ToString(),
                            endLat = p.Lat,
                            endlnt = p.Lng,
                            Distance = rdistance.ToString()
                        });
                        break;
                    case "2":
                        ListRoad.Add(new TableItem()
                        {
                            Heading = i.ToString() + "." + p.District + p.ParkNo,
                            SubHeading = i.ToString() + "." + p.ParkAddr,
                            FEE = p.Fee,
                            ParkingNum = p.CurNum.ToString(),
                            endLat = p.Lat,
                            endlnt = p.Lng,
                            Distance = rdistance.ToString()
                        });
                        break;
                }
            }
        }



    }
}
