/*
 * Minimal activity whose whole content is one TextView made in code with fixed text; no layout
 * resource is used.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Webkit;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    /// <summary>
    /// Registers the activity with default options and no label.
    /// </summary>
    [Activity]
    /// <summary>
    /// 这是一个示例Activity，只显示一行文本
    /// </summary>
    public class MyScheduleActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            TextView textview = new TextView(this);
            textview.Text = "This is the My Schedule tab";
            SetContentView(textview);
        }
    }
}
