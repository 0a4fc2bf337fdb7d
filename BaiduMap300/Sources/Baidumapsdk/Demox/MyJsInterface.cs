/*
 * Connects a WebView page to native data. The page calls getImgsPath, which serialises the data
 * member of the ftpImgs object passed in at construction.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Webkit;
using System.Collections.Generic;
using Java.Interop;
using Newtonsoft.Json;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    /// <summary>
    /// 这是WebView上动态加载图片的JS接口
    /// </summary>
    public class MyJsInterface : Java.Lang.Object
    {
        private Context context;
        private ftpImgs ftpImgs;
        public MyJsInterface(Context context,ftpImgs ftpImgs)
        {
            this.context = context;
            this.ftpImgs = ftpImgs;
        }

        /// <summary>
        /// 看板图片路径列表(JSON字符串，页面脚本只能接收字符串)
        /// </summary>
        [Export]
        [JavascriptInterface]
        public string getImgsPath()
        {
            // The data is serialised on each call, so changes to it after construction show up on
            // the next call from the page.
            return JsonConvert.SerializeObject(ftpImgs.data);
        }
    }
}
