/*
 * Shows a map fragment with live traffic, centred on a fixed coordinate at zoom 10 and limited to
 * zoom levels 7 through 12, with a back image that closes the screen. OnCreate does all of the
 * setup in one pass: it inflates the layout, reaches the map object through the support fragment,
 * turns on traffic, applies the centre and zoom, sets the zoom bounds, then wires the back button.
 * The other lifecycle overrides only call their base methods.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Com.Baidu.Location;
using Android.Util;
using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Widget;
using Android.Views;

namespace RALVENEX.Baidumapsdk.demo
{
    /// <summary>
    /// Orientation and keyboard-visibility changes are declared as handled by the activity itself
    /// rather than by restarting it, and the screen follows the device sensor's orientation.
    /// </summary>
    [Activity(Label = "@string/map", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, ScreenOrientation = ScreenOrientation.Sensor)]
    public class Map : FragmentActivity
    {
        private BaiduMap mBaiduMap;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Map);

            // FindFragmentById returns a general Java fragment object, so JavaCast is needed to
            // reach the map API. The layout must hold a SupportMapFragment with the id map, or the
            // cast fails.
            mBaiduMap = SupportFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>().BaiduMap;
            mBaiduMap.TrafficEnabled = true;

            LatLng center = new LatLng(31.227383, 121.433609);
            // Centre and zoom are packed into one status object and applied through an update, so
            // both take effect in a single call.
            MapStatus mMapStatus = new MapStatus.Builder().Target(center).Zoom(10).Build();
            MapStatusUpdate mMapStatusUpdate = MapStatusUpdateFactory.NewMapStatus(mMapStatus);
            mBaiduMap.SetMapStatus(mMapStatusUpdate);
            // The bounds run from 7 (farthest out) to 12 (closest in); the starting zoom of 10
            // lies inside that range.
            mBaiduMap.SetMaxAndMinZoomLevel(12f, 7f);
            ImageView backbtn = FindViewById<ImageView>(Resource.Id.back_btn);
            backbtn.Click += new EventHandler(backbtn_Click);
        }

        void backbtn_Click(object sender, EventArgs e)
        {
           Finish();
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
    }
}
