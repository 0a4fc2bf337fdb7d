/*
 * Entry screen for a bus line lookup. The search button checks the text box and, when it holds
 * something other than whitespace, opens BusInfoDetail with the trimmed text in the "BusNum"
 * extra. The nearby-search handler forwards the "lat" and "lng" extras this activity received to
 * NearbyBusPois, and the back handler closes the activity.
 */
using System;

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

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(Label = "@string/BusInfo", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BusInfo : Activity
    {
        public EditText edtview;
        public TextView tvNum0;
        public TextView tvNum1;
        public TextView tvNum2;
        public TextView tvNum3;
        public TextView tvNum4;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_bus_main);
            edtview = FindViewById<EditText>(Resource.Id.edtview);
            
            Button btnSerchbusinfo = FindViewById<Button>(Resource.Id.btnSerchbusinfo);
            btnSerchbusinfo.Click += new EventHandler(btnSearch_Click);
            edtview.ClearFocus();
        }
        private void backbtn_Click(object sender, EventArgs e)
        {
            Finish();
        }
        private void BusNumlist()
        {
            
        }

        /// <summary>
        /// Both extras are copied as strings exactly as received; if the starting intent lacks
        /// them, null values are passed on.
        /// </summary>
        private void btnNearBySearch_Click(object sender, EventArgs e)
        {
            Intent intent = null;
            intent = new Intent(this,typeof(NearbyBusPois));
            intent.PutExtra("lat", Intent.GetStringExtra("lat"));
            intent.PutExtra("lng", Intent.GetStringExtra("lng"));
            StartActivity(intent);
        }
        void btnSearch_Click(object sender, EventArgs e)
        {
            EditText edtview = FindViewById<EditText>(Resource.Id.edtview);
            // Trim makes a whitespace-only entry count as empty, and input "  49 " is sent as
            // "49".
            if (edtview.Text.Trim()==string.Empty)
            {
                Toast.MakeText(this, "请输入公交车次！", ToastLength.Short).Show();
                return;
            }
            // This local named Intent hides the activity's own Intent property inside this method.
            Intent Intent = new Intent(this, typeof(BusInfoDetail));
            Intent.PutExtra("BusNum", edtview.Text.Trim() );
            StartActivity(Intent);
        }
    }
}
