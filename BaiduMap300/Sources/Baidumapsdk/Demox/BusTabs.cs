/*
 * Puts two activities, BusInfo and NearBySearchMap, under one TabHost. Each tab's content is an
 * Intent, and its indicator is a custom Button. CreateTab sets each button's view Id to its tab
 * index (0 or 1), and TabHost_TabChanged later finds the buttons by those same ids. It then swaps
 * their text colors so the selected tab reads white and the other black. The first tab starts
 * white to match its initial selection. Tapping the back image finishes the activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using Android.Views;
using RALVENEX.Baidumapsdk.demo;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(Label = "@string/app_name", MainLauncher = false, Icon = "@drawable/Icon")]
    public class BusTabs : TabActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.BusTab);
            // The last argument becomes the indicator button's Id and picks its starting text
            // color, so it must stay 0 and 1 for the lookups in TabHost_TabChanged.
            CreateTab(typeof(BusInfo), "公交到站查询", "公交到站查询", Resource.Drawable.searchbaus, 0);
            CreateTab(typeof(NearBySearchMap), "周边公交查询", "周边公交查询", Resource.Drawable.bus1, 1);

            ImageView imgview = FindViewById<ImageView>(Resource.Id.imgviewback);
            imgview.Click += new System.EventHandler(backbtn_Click);

            TabHost.TabChanged += new System.EventHandler<Android.Widget.TabHost.TabChangeEventArgs>(TabHost_TabChanged);
        }

        /// <summary>
        /// The second tab's tag selects white for button 1 and black for button 0; any other tab id
        /// gives the reverse.
        /// </summary>
        private void TabHost_TabChanged(object sender, Android.Widget.TabHost.TabChangeEventArgs e)
        {
            Android.Views.View view = TabHost.TabWidget.GetChildAt(1);
            Button btn = view.FindViewById<Button>(1);

            Android.Views.View firstview = TabHost.TabWidget.GetChildAt(0);
            Button firstbtn = firstview.FindViewById<Button>(0);
            if (e.TabId == "周边公交查询")
            {
                btn.SetTextColor(Android.Graphics.Color.White);
                firstbtn.SetTextColor(Android.Graphics.Color.Black);
            }
            else
            {
                firstbtn.SetTextColor(Android.Graphics.Color.White);
                btn.SetTextColor(Android.Graphics.Color.Black);
            }
        }

        void backbtn_Click(object sender, System.EventArgs e)
        {

            this.Finish();
        }

        /// <summary>
        /// Builds one tab labelled with tag. The state argument is both the button's Id and its
        /// color selector: 1 starts with black text, and any other value starts with white.
        /// </summary>
        void CreateTab(System.Type activityType, string tag, string label, int drawableId, int state)
        {
            var intent = new Intent(this, activityType);
            intent.AddFlags(ActivityFlags.NewTask);//FLAG_ACTIVITY_NEW_TASK = 0x10000000; // The activity is being launched as the root of a new task; this is the initial activity of your application.  

            Button button = new Button(this);
            button.Text = tag;
            button.Id = state;
            button.SetTextSize(Android.Util.ComplexUnitType.Px, 32);
            button.SetBackgroundResource(drawableId);
            if (state == 1)
            {
                button.SetTextColor(Android.Graphics.Color.Black);
            }
            else
            {
                button.SetTextColor(Android.Graphics.Color.White);
            }
            TabHost.TabSpec spec = this.TabHost.NewTabSpec(tag) ;
            Android.Graphics.Drawables.Drawable drawable = Resources.GetDrawable(drawableId);
            spec.SetIndicator(button);
            spec.SetContent(intent);
            TabHost.AddTab(spec);
        }

    }
}
