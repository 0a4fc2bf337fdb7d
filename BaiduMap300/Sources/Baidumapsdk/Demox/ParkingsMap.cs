/*
 * Shows a set of parking points on a Baidu map, with icons chosen by free spaces, and opens a
 * detail popup when one is tapped. OnCreate reads two JSON strings, "shop" and "road", from the
 * intent. AddMark picks one of them, deserializes it into ParkInfo items, and adds one marker per
 * item to the map and to mMarkers. The nested marker listener reads the activity's map, markers
 * and info window through its context field, builds the popup from the matching marker's title,
 * and recenters the map on that marker.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;



namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
	[Activity(Label = "停车场分布")]
	public class ParkingsMap: FragmentActivity
	{
		private BaiduMap mBaiduMap;
		BitmapDescriptor bdw = BitmapDescriptorFactory.FromResource (Resource.Drawable.parkw);//定义标注图片
		BitmapDescriptor bdm = BitmapDescriptorFactory.FromResource (Resource.Drawable.parkm);//定义标注图片
		BitmapDescriptor bdk = BitmapDescriptorFactory.FromResource (Resource.Drawable.parkk);//定义标注图片
		BitmapDescriptor bd0;
		private InfoWindow mInfoWindow;
		List<Marker> mMarkers = new List<Marker> ();
		string parkInfosshop=string.Empty;
		string parkInfosroad=string.Empty;
		protected override void OnCreate (Bundle bundle)//加载地图页面
		{
			base.OnCreate (bundle);
			this.SetContentView (Resource.Layout.ParkingShow);//加载布局

			mBaiduMap = SupportFragmentManager.FindFragmentById (Resource.Id.map).JavaCast<SupportMapFragment> ().BaiduMap;
			mBaiduMap.TrafficEnabled = true;//显示实时路况图层
			TextView tv=FindViewById<TextView> (Resource.Id.txtTitle);
			tv.Text="停车场位置";
			// Fixed initial center at zoom 17; AddMark does not move the map, and only a marker
			// tap does.
			LatLng p = new LatLng (31.211803, 121.409687);
			MapStatus ms = new MapStatus.Builder ().Target (p).Zoom (17).Build ();
			MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus (ms);
			mBaiduMap.SetMapStatus (u);

			#region  接受备用的停车点数据

			// AddMark chooses between these two strings by whether shop is null or empty, so they
			// must be read before it runs.
			parkInfosshop=this.Intent.GetStringExtra ("shop");
			parkInfosroad=this.Intent.GetStringExtra ("road");

			#endregion
			//增加自定义图标
			AddMark ();//该方法为添加自定义图标到地图上
			mBaiduMap.SetOnMarkerClickListener (new IOnMarkerClickListenerImpl (this));
			ImageView img=FindViewById<ImageView> (Resource.Id.BtnBack);
			img.Click += backbtn_Click;
		}

		void backbtn_Click (object sender, EventArgs e)
		{
			this.Finish ();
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
			base.OnDestroy ();
		}
		

		protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState (Bundle savedInstanceState)
		{
			base.OnRestoreInstanceState (savedInstanceState);
		}

		public void AddMark ()
		{
			List<ParkInfo> parkinfoList=new List<ParkInfo>();
			// A null or empty shop string selects the road list; otherwise shop is used even when
			// road is also set.
			if(this.parkInfosshop==string.Empty||this.parkInfosshop==null){
				parkinfoList = JsonConvert.DeserializeObject<List<ParkInfo>> (this.parkInfosroad);	
			}else{
				parkinfoList=JsonConvert.DeserializeObject<List<ParkInfo>> (this.parkInfosshop);	
			}
			// For a null or empty list nothing is drawn and mMarkers stays empty.
			if(parkinfoList==null||parkinfoList.Count<1)
				return ;//没有停车信息就返回
			List<LatLng> ll = new List<LatLng> ();

			ll.Clear ();
			// ll is built in the same order as parkinfoList, so index i below refers to the same
			// lot in both; Lat and Lng need dot decimals because of InvariantCulture.
			foreach (ParkInfo parking in parkinfoList) {
				ll.Add (new LatLng (double.Parse(parking.Lat, CultureInfo.InvariantCulture), double.Parse(parking.Lng, CultureInfo.InvariantCulture)));
			}
			/**
			 * 定义每一个结点的样式，如果需要了解更多结点样式的说明请参考 @link com.baidu.mapapi.map.BaiduMap
			 * 相关文档
			 */
			OverlayOptions overlayOptions;
			Marker marker;
			for (int i = 0; i < ll.Count; i++) {
				overlayOptions = null;
				marker = null;
				// A CurNum below 1, e.g. 0 free spaces, gets the bdm icon, and 1 or more gets bdk;
				// bd0 is overwritten for each marker.
				if (parkinfoList [i].CurNum < 1)
					bd0 = bdm;
				else
					bd0 = bdk;
				overlayOptions = new MarkerOptions ()
						.InvokePosition (ll [i])//设置marker的位置
						.InvokeIcon (bd0);//设置marker图标
				marker = mBaiduMap.AddOverlay (overlayOptions).JavaCast<Marker> ();//在地图上添加Marker，并显示
				// Road entries show only the address; shop entries show name, address and CurNum
				// as free spaces.
				if (this.parkInfosshop==string.Empty||this.parkInfosshop==null)
					marker.Title = string.Format("地址：{0}", parkinfoList [i].ParkAddr);
				else
				marker.Title = string.Format ("名称：{0} \n地址：{1} \n空位：{2}", parkinfoList [i].ParkName, parkinfoList [i].ParkAddr, parkinfoList [i].CurNum);
				mMarkers.Add (marker);
			}
		}

		public void ClearClick ()
		{
			// Removes every overlay while mMarkers keeps the old markers.
			mBaiduMap.Clear();
		}

		private class IOnMarkerClickListenerImpl : Java.Lang.Object, BaiduMap.IOnMarkerClickListener
		{
			public  ParkingsMap context;
			public IOnMarkerClickListenerImpl(ParkingsMap context)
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

				// The popup anchor is the marker projected to screen pixels, moved 47 px up
				// (screen Y grows downward), and mapped back to a LatLng; a marker at pixel (200,
				// 400) gets its popup anchored at (200, 353).
				LatLng ll = marker.Position;
				Android.Graphics.Point p =context.mBaiduMap.Projection.ToScreenLocation(ll);
				p.Y -= 47;
				LatLng llInfo =context. mBaiduMap.Projection.FromScreenLocation (p);
				InfoWindow.IOnInfoWindowClickListener listener = null;
			

				// A marker missing from mMarkers gets empty text and no click listener.
				foreach (Marker mMarker in this.context.mMarkers) {
					if (marker.Equals (mMarker)) {
						textView.Text = mMarker.Title;
						listener = new IOnInfoWindowClickListenerImpl (this,ll,marker);
					}
				}
				this.context.mInfoWindow = new InfoWindow (textView, llInfo, listener);
					context.mBaiduMap.ShowInfoWindow (this.context.mInfoWindow);
				// After the popup is shown, the map recenters on the tapped marker at zoom 17.
				MapStatus ms = new MapStatus.Builder ().Target (marker.Position).Zoom (17).Build ();
				MapStatusUpdate u = MapStatusUpdateFactory.NewMapStatus (ms);
				context.mBaiduMap.SetMapStatus (u);
				return true;
			}
		}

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
			/// <summary>
			/// Only hides the popup; the stored position and marker are not read.
			/// </summary>
			public void OnInfoWindowClick () {
				iOnMarkerClickListenerImpl.context.mBaiduMap.HideInfoWindow ();
			}
		}
	}
}
