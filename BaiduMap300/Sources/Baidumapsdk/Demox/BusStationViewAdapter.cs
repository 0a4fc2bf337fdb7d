/*
 * Turns a list of BusStationInfo into ListView rows, with the layout picked by the type string
 * given at construction. Type "01" draws a bus line's numbered stations, and "02" draws nearby
 * stations with an underlined blue name and a "查看" button. Count, the indexer and GetItemId all
 * read the list object passed in, so the adapter reflects later changes to that list once the view
 * refreshes, and each row's id is simply its position. Every bind attaches fresh OnClickListener
 * objects carrying the activity, the row view, the type, a flag and the item.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Graphics;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(Label = "公交站列表", MainLauncher = false, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BusStationViewAdapter : BaseAdapter<BusStationInfo>
    {
        List<BusStationInfo> items;
        Activity context;
        string viewType = string.Empty;
        public BusStationViewAdapter(Activity context, List<BusStationInfo> items,string type)
            : base()
        {
            this.context = context;
            this.items = items;
            this.viewType = type;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override BusStationInfo this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            BusStationInfo item = items[position];
            View view = convertView;
            if (viewType =="01")//公交线路
            {
                if (view == null) // no view to re-use, create new     列出公交线路所有站点信息布局
                    view = context.LayoutInflater.Inflate(Resource.Layout.mapStationView, null);
                TextView top = view.FindViewById<TextView>(Resource.Id.tvTop1);
                // A station with Id "3" and BusName "X" is shown as "3.X"; the lower line is
                // hidden in this layout.
                top.Text = item.Id + "." + item.BusName ;
                TextView bottom = view.FindViewById<TextView>(Resource.Id.tvBottom1);
                bottom.Visibility = ViewStates.Invisible ;
                ImageView goNavigation = view.FindViewById<ImageView>(Resource.Id.btnGo1);
                RelativeLayout  linearLayout1 = view.FindViewById<RelativeLayout>(Resource.Id.RelerLayoutRow1);
                
                // Set on every bind, replacing any listener left on a recycled row so that a tap
                // refers to the current item.
                linearLayout1.SetOnClickListener(new OnClickListener(context, view, "01",true,item));
            }
            if (viewType == "02")//附近公交站点
            {
                if (view == null) // no view to re-use, create new     附近的公交租车
                    view = context.LayoutInflater.Inflate(Resource.Layout.nearStationView, null);

                TextView top = view.FindViewById<TextView>(Resource.Id.Company);
                top.Text = item.BusNo + "."+item.BusName;
                // Rewrites the text as HTML wrapped in <u> so the name is drawn underlined.
                top.SetText(Android.Text.Html.FromHtml("<u>" + top.Text + "</u>"), TextView.BufferType.Normal);
                top.SetTextColor(Color.Blue);

                // The name carries its own listener with the flag false, while the whole row gets
                // one with the flag true below.
                top.SetOnClickListener(new OnClickListener(context, view, "02", false,item));

                TextView bottom = view.FindViewById<TextView>(Resource.Id.tvBottom1);
                // The address is stored on the row but hidden.
                bottom.Text = item.BusAddr;
                bottom.Visibility = ViewStates.Invisible ;
                Button goNavigation = view.FindViewById<Button>(Resource.Id.btnGo1);
                goNavigation.Text = "查看";
                RelativeLayout linearLayout = view.FindViewById<RelativeLayout>(Resource.Id.RelerLayoutRow1);
                linearLayout.SetOnClickListener(new OnClickListener(context, view, "02",true, item));
            }
            return view;
        }
    }
}
