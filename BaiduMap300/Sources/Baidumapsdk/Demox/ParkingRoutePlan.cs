/*
 * Shows one parking lot or address as a marker on a Baidu map, pops up its details, and hands the
 * user's position and the target to the DaoHang screen for navigation. OnCreate must run InitMap
 * before InitCurPositon and AddMark, because those steps use the map and the location manager set
 * up there. The target's coordinates, name, spaces, address and kind arrive as intent strings, and
 * AddMark turns them into the single marker kept in mMarkers. The nested marker listener reads the
 * activity's fields through its context reference to build the info window and show the tv panel.
 * The info window listener hides both again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using RALVENEX.Baidumapsdk.demo.WebReference;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Overlayutil;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Route;
using Com.Baidu.Mapapi.Utils;
using Android.Support.V4.App;
using Newtonsoft.Json;
using Android.Graphics;
using RALVENEX.Baidumapsdk.demo;

using PendingIntent= Android.App.PendingIntent;
using Activity = Android.App.Activity;
using BroadcastReceiver = Android.Content.BroadcastReceiver;
using Context = Android.Content.Context;
using Intent = Android.Content.Intent;
using IntentFilter = Android.Content.IntentFilter;
using Criteria = Android.Locations.Criteria;
using Location = Android.Locations.Location;
using LocationManager = Android.Locations.LocationManager;
using Bundle = Android.OS.Bundle;


namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
	[Activity (ConfigurationChanges = ConfigChanges.Orientation|ConfigChanges.ScreenSize,ScreenOrientation = ScreenOrientation.Portrait,Label="@string/RoutPlan")]
	public class ParkingRoutePlan : FragmentActivity,Com.Baidu.Mapapi.Map.BaiduMap.IOnMapClickListener
	{
		int nodeIndex = -2; //节点索引,供浏览节点时使用
		RouteLine route = null;
		OverlayManager routeOverlay = null;
		bool useDefaultIcon = false;
		TextView popupText = null; //泡泡view
		View viewCache = null;
		MapView mMapView = null;
		BaiduMap mBaidumap = null;
		BitmapDescriptor bd0 = BitmapDescriptorFactory.FromResource (Resource.Drawable.Marker0);
		private InfoWindow mInfoWindow;
		private LocationManager lm;
		Criteria cr;
		String bestProvider;
		PendingIntent pendingIntentBroadcast;
		LatLng curpoi;
		RoutePlanSearch mSearch = null;
		Android.Widget.LinearLayout tv;
		List<Marker> mMarkers = new List<Marker>();

		string endLat = string.Empty;
		string endlnt = string.Empty;
		string poiName = string.Empty;
		string poiNum = string.Empty;
		string address = string.Empty;
		string Isflag = string.Empty;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			this.Title = "停车诱导-导航";

			SetContentView (Resource.Layout.ParkingsToDestionation);

			InitMap ();

			// InitCurPositon creates lm and registers GPS updates; OnDestroy dereferences lm to
			// unregister them, so this call has to run during OnCreate.
			InitCurPositon ();

			tv = (LinearLayout)FindViewById (Resource.Id.ClickPop);
			tv.SetBackgroundColor (Color.Rgb (243, 243, 255));

			TextView preTV = (TextView)FindViewById (Resource.Id.preTv);
			preTV.SetTextColor (Color.Rgb (81, 81, 255));
			// The tv panel starts hidden; OnMarkerClick makes it visible, and preTV_Click or a
			// click on the info window hides it again.
			tv.Visibility = ViewStates.Invisible;
			preTV.Click += preTV_Click;
			// All extras are strings; endLat and endlnt are later parsed with InvariantCulture, so
			// they need a dot as decimal separator, e.g. "31.221422".
			endLat = this.Intent.GetStringExtra ("endLat");
			endlnt = this.Intent.GetStringExtra ("endlnt");
			poiName = this.Intent.GetStringExtra ("Name");
			poiNum = this.Intent.GetStringExtra ("curNum");
			address = this.Intent.GetStringExtra ("address");
			Isflag = this.Intent.GetStringExtra ("Isflag");
			// AddMark must follow the extras above, since it builds the marker position and title
			// from them.
			AddMark ();
			mBaidumap.SetOnMarkerClickListener (new IOnMarkerClickListenerImpl (this));

			ImageView img=FindViewById<ImageView> (Resource.Id.BtnBack);
			img.Click += imgview_Click;
			// AddMark always appends exactly one marker, from the target or from the fallback
			// point, so mMarkers[0] exists here; calling OnMarkerClick directly opens its popup
			// without a tap.
			IOnMarkerClickListenerImpl markerListener = new IOnMarkerClickListenerImpl (this);
			markerListener.OnMarkerClick (mMarkers [0]);
		}

		void imgview_Click (object sender, EventArgs e)
		{
			Finish ();
		}

		void preTV_Click (object sender, EventArgs e)
		{
			Intent intent=null;
			intent=new Intent(this,typeof(DaoHang));
			// With no last known fix, curpoi is null and the start coordinates are sent as empty
			// strings; ToString() here formats with the current culture.
			intent.PutExtra ("startLat",this.curpoi == null ? string.Empty : this.curpoi.Latitude.ToString());
			intent.PutExtra ("startlnt",this.curpoi == null ? string.Empty : this.curpoi.Longitude.ToString());
			intent.PutExtra ("endLat",this.endLat);
			intent.PutExtra ("endlnt",this.endlnt);

			this.mBaidumap.HideInfoWindow ();
			tv.Visibility = ViewStates.Invisible;
			StartActivity (intent);
		}

		void InitMap ()
		{
			// The map comes from the SupportMapFragment in the layout, so SetContentView must
			// already have run.
			mBaidumap = SupportFragmentManager.FindFragmentById (Resource.Id.map).JavaCast<SupportMapFragment> ().BaiduMap;
			mBaidumap.TrafficEnabled = true;//显示实时路况图层

			// Fixed initial center at zoom 15; AddMark moves the map to the target when its
			// coordinates are present.
			LatLng p = new LatLng (31.216266, 121.394874);
			MapStatus ms = new MapStatus.Builder ().Target (p).Zoom (15).Build ();
			MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus (ms);
			mBaidumap.SetMapStatus (u);

			// The activity itself handles map taps through OnMapClick.
			mBaidumap.SetOnMapClickListener (this);
		}

		protected override void OnRestoreInstanceState (Bundle savedInstanceState)
		{
			base.OnRestoreInstanceState (savedInstanceState);
		}

		public void OnMapClick (LatLng point)
		{
			// Hides only the info window; the tv panel keeps its current visibility.
			mBaidumap.HideInfoWindow ();
		}

		public bool OnMapPoiClick (MapPoi poi)
		{
			return false;
		}

		protected override void OnPause ()
		{
			base.OnPause ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
		}

		protected override void OnDestroy ()
		{
			// Cancels the GPS updates registered in InitCurPositon by passing the same
			// PendingIntent; OnCreate has already set lm.
			lm.RemoveUpdates (pendingIntentBroadcast);
			base.OnDestroy ();
		}


		public void AddMark ()
		{
			List<LatLng> ll = new List<LatLng> ();
			ll.Clear ();
			// Only an empty string selects the fallback: a warning toast and a marker at a fixed
			// point, so OnCreate still finds one marker at mMarkers[0].
			if(this.endLat==string.Empty||this.endlnt==string.Empty){				
				Toast.MakeText(this,"目标经纬度位置有误，请核对!",ToastLength.Short).Show();
				ll.Add (new LatLng (31.221422, 121.391372));
			}else
			ll.Add (new LatLng (double.Parse(this.endLat, CultureInfo.InvariantCulture),double.Parse(this.endlnt, CultureInfo.InvariantCulture)));

			OverlayOptions overlayOptions;
			Marker marker;
			// ll holds one point, so the loop adds a single marker with the bd0 icon and records
			// it in mMarkers for the click listener to match.
			for (int i = 0; i < ll.Count; i++) {
				overlayOptions = null;
				marker = null;
				overlayOptions = new MarkerOptions ()
						.InvokePosition (ll [i])//设置marker的位置
						.InvokeIcon (bd0);//设置marker图标
				marker = mBaidumap.AddOverlay (overlayOptions).JavaCast<Marker> ();//在地图上添加Marker，并显示
				// Any Isflag other than "0", null included, gives the address-only title. For the
				// parking title, the text up to and including the first dot is cut from poiName,
				// so "3.Lot A" becomes "Lot A"; a name without a dot stays whole, because IndexOf
				// returns -1 and the cut starts at 0.
				if(Isflag=="0")//Isflag=0表示目标位置为停车场
					marker.Title = string.Format ("名称：{0} \n地址：{1} \n当前车位：{2}", poiName.Substring (poiName.IndexOf (".") + 1), address, poiNum);
					else //Isflag=1表示目标位置为地址
					marker.Title = string.Format ("地址：{0}", address);
					mMarkers.Add (marker);
				}

				// With empty coordinates the map keeps InitMap's center; otherwise it moves to the
				// target at zoom 15.
				if(endLat==string.Empty||endlnt==string.Empty){				
				Toast.MakeText(this,"目标经纬度位置有误，请核对!",ToastLength.Short).Show();
				return;
			}
				LatLng p1 = new LatLng (double.Parse(this.endLat, CultureInfo.InvariantCulture),double.Parse(this.endlnt, CultureInfo.InvariantCulture));
				MapStatus ms = new MapStatus.Builder ().Target (p1).Zoom (15).Build ();
				MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus (ms);
				mBaidumap.SetMapStatus (u);
			}

		public void ClearClick ()
		{
			// Removes every overlay, including the marker, while mMarkers still holds it.
			mBaidumap.Clear();
		}

		//定义地图坐标
		private void InitCurPositon ()
		{			
			// InitLocation sets lm and bestProvider, which the following lines need.
			InitLocation ();
			// GPS updates come at most every 5000 ms or 100 m and are delivered as broadcasts to
			// LocationBroadCast through this PendingIntent; UpdateCurrent reuses a matching
			// existing one and replaces its extras.
			Intent intentBroadcast = new Intent (this, typeof(LocationBroadCast));
			//如果已经开启GPS功能，使用另一个构造参数有同样功能
			pendingIntentBroadcast = PendingIntent.GetBroadcast (this, 0, intentBroadcast, PendingIntentFlags.UpdateCurrent);
			//两个激活需求，一个是通过GPS提供设备的位置提供器，一个是要求自动选择最佳的位置提供器
			lm.RequestLocationUpdates (LocationManager.GpsProvider, 5000, 100, pendingIntentBroadcast);
			// curpoi comes only from the last known fix of bestProvider, which need not be GPS;
			// LocationBroadCast does not change it.
			Location loc=lm.GetLastKnownLocation (bestProvider);
			if(loc!=null)
				curpoi=new LatLng(loc.Latitude,loc.Longitude);
		}
		//判断是否打开GPS功能
		protected void OpenLocation ()
		{
			// Creates the location manager lazily when it is still null; with no last known fix
			// nothing is shown.
			if(lm==null)
				InitLocation();
			Location location = lm.GetLastKnownLocation (bestProvider);
			if (location != null) {
				Toast.MakeText (this, "Lat=" + location.Latitude.ToString () + ",Lon=" + location.Longitude.ToString (), ToastLength.Short).Show ();
			}
		}
		//根据经纬度获取位置信息
		private LatLng GetAddress (double Latitude, double Longitude)
		{
			// Only wraps the two values in a LatLng; no address lookup is made.
			LatLng mInfoLL = new LatLng (Latitude, Longitude);
			return mInfoLL;
		}
			
		//自动匹配最合适的定位提供器
		private void InitLocation ()
		{
			// Asks for medium accuracy and low power, with no altitude, bearing or speed, and
			// allows paid providers.
			Criteria cr = new Criteria ();
			//指定查找的定位提供器的精度
			cr.Accuracy =  Accuracy.Medium;
			//指定定位提供器的耗电量  前提是Criteria必须满足setAccuracy(ACCURACY_FINE)
			cr.PowerRequirement = Power.Low;
			//指定定位提供器是否需要提供海拔信息
			cr.AltitudeRequired = false;
			//指定定位提供器是否需要提供方向信息，注意方向和速度信息都是在Location对象里传递
			cr.BearingRequired = false;
			//指定当是否具有速度的功能
			cr.SpeedRequired = false;
			//指定定位提供器是否允许需要付费
			cr.CostAllowed = true;

			string service = Context.LocationService;
			lm = (LocationManager)GetSystemService(service);
			// With false, GetBestProvider may also return a provider that is currently disabled.
			bestProvider = lm.GetBestProvider (cr, false);
		}


		private void fun ()
		{
			// Builds a stricter set of criteria, with fine accuracy per axis and no paid
			// providers.
			LocationManager locationManager = (LocationManager)GetSystemService (Context.LocationService);
			Criteria criteria = new Criteria ();
			//设置定位精确度  Criteria.ACCURACY_COARSE比较粗略，Criteria.ACCURACY_FINE则比较精细
			criteria.Accuracy = Accuracy.Medium;
			//设置是否要求速度  
			criteria.SpeedRequired = false;
			// 设置是否允许运营商收费 
			criteria.CostAllowed = false;
			//设置是否需要海拔信息  
			criteria.AltitudeRequired = false;
			// 设置对电源的需求
			criteria.PowerRequirement = Power.Low;

			//设置垂直方向精度要求（米） 
			criteria.VerticalAccuracy = Accuracy.Fine;
			//设置水平方向的精度要求（米） 
			criteria.HorizontalAccuracy = Accuracy.Fine;
			//设置方位的精度要求（度） 
			criteria.BearingAccuracy = Accuracy.Fine;
			//设置速度的精度要求（米/秒） 
			criteria.SpeedAccuracy = Accuracy.Fine;

			//获取联系所有识别信息器
			string bestProvider = locationManager.GetBestProvider (criteria, true);
			// With true, GetBestProvider considers only enabled providers; the provider found
			// stays local to this method.
			LocationProvider locationProvider = locationManager.GetProvider (bestProvider);
		}

		/// <summary>
		/// Nested so it can read the activity's private map, marker list, info window and panel
		/// through context.
		/// </summary>
		private class IOnMarkerClickListenerImpl : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
		{
			public  ParkingRoutePlan context;
			public IOnMarkerClickListenerImpl(ParkingRoutePlan context)
			{
				this.context = context;
			}
			public bool OnMarkerClick (Marker marker)
			{
				TextView textView = new TextView (this.context.ApplicationContext); //弹窗信息展示
				textView.SetBackgroundResource (Resource.Drawable.popup); //弹窗背景
				textView.SetPadding (30, 20, 30, 50);//弹窗内容距四周的空白
				textView.SetTextColor (Color.DarkBlue);//内容颜色
				textView.SetTextSize (Android.Util.ComplexUnitType.Pt, 8f);//内容大小

				// The info window anchor is read after 0.0025 degrees is added to the marker
				// latitude, e.g. 31.221422 becomes 31.223922, and oldLatitude is written back at
				// the end.
				double oldLatitude = marker.Position.Latitude;
				marker.Position.Latitude = marker.Position.Latitude + 0.0025;
				LatLng ll = marker.Position;
				LatLng llInfo = ll;
				InfoWindow.IOnInfoWindowClickListener listener = null;

				// Text and listener come from the matching entry in mMarkers; a marker that is not
				// in the list gets empty text and no click listener.
				foreach (Marker mMarker in this.context.mMarkers) {
					if (marker.Equals (mMarker)) {
						textView.Text = mMarker.Title;
						listener = new IOnInfoWindowClickListenerImpl (this,ll,marker);
					}
				}
				// The window is kept in mInfoWindow, and the action panel is shown together with
				// it.
				this.context.mInfoWindow = new InfoWindow (textView, llInfo, listener);
				context.mBaidumap.ShowInfoWindow (this.context.mInfoWindow);
				context.tv.Visibility = ViewStates.Visible;
				marker.Position.Latitude = oldLatitude;
				return true;
			}
		}

		/// <summary>
		/// A click on the popup hides both the popup and the panel; the stored position and marker
		/// are not read.
		/// </summary>
		private class IOnInfoWindowClickListenerImpl : Java.Lang.Object, InfoWindow.IOnInfoWindowClickListener {
			IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl;
			LatLng ll;
			Marker marker;
			public IOnInfoWindowClickListenerImpl(IOnMarkerClickListenerImpl iOnMarkerClickListenerImpl,LatLng ll,Marker marker)
			{
				this.iOnMarkerClickListenerImpl = iOnMarkerClickListenerImpl;
				this.ll = ll;
				this.marker = marker;
			}
			public void OnInfoWindowClick () {
				iOnMarkerClickListenerImpl.context.mBaidumap.HideInfoWindow ();
				iOnMarkerClickListenerImpl.context.tv.Visibility = ViewStates.Invisible;
			}
		}

		[BroadcastReceiver]
		public class LocationBroadCast : BroadcastReceiver
		{//广播接受者
			/// <summary>
			/// Reads the new fix from the KeyLocationChanged extra of each GPS update broadcast.
			/// </summary>
			public override void OnReceive (Context context, Intent intent)
			{
				Location loc = (Location)intent.Extras.Get (LocationManager.KeyLocationChanged);

			}
		}
	}
}
