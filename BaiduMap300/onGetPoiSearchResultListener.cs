/*
 * Receives POI search results for AppMain. On success it appends each POI's name, address and
 * location to AppMain.Listitems as BusStationInfo, then calls AddMark; a null or failed result
 * only shows a toast.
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
using RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox;
using RALVENEX.Baidumapsdk.demo.WebReference;
using Com.Baidu.Mapapi.Search.Core;

namespace RALVENEX.Baidumapsdk.demo
{
    class onGetPoiSearchResultListener : Java.Lang.Object, IOnGetPoiSearchResultListener
    {
        public AppMain context;
        public onGetPoiSearchResultListener(AppMain context)
        {
            this.context = context;
        }

        /// <summary>
        /// Detail results are ignored.
        /// </summary>
        public void OnGetPoiDetailResult(PoiDetailResult p0)
        {
        }

        public void OnGetPoiResult(PoiResult result)
        {
            if (result == null
                      || result.Error != SearchResult.ERRORNO.NoError)
            {
                Toast.MakeText(context, "未找到结果", ToastLength.Short).Show();
                return;
            }
            foreach (PoiInfo poiInfo in result.AllPoi)
            {
                // Entries are appended without clearing, so each successful search adds to
                // whatever Listitems already holds.
                context.Listitems.Add(new BusStationInfo { BusName = poiInfo.Name, BusAddr = poiInfo.Address, Location =poiInfo.Location});
            }
            context.AddMark();
        }
    }
}
