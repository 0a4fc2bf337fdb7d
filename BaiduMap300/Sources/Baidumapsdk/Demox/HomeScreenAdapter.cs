/*
 * Binds TableItem rows to one of three row layouts, chosen by the type code given at construction.
 * Code "01" shows heading, wrapped address, free-space count with a coloured badge, and distance.
 * Code "03" shows only the wrapped address and distance. Code "02" shows the heading wrapped at 17
 * characters and the subheading. Each branch inflates its own layout when no recycled view is
 * offered, and one adapter always uses one code.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(ScreenOrientation = ScreenOrientation.Sensor, Label = "停车诱导", MainLauncher = false, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class HomeScreenAdapter : BaseAdapter<TableItem>
    {

        /// <summary>
        /// The list is held by reference, so the owning screen can refill it and the rows change
        /// once the list redraws.
        /// </summary>
        List<TableItem> items;
        Activity context;
        /// <summary>
        /// 所有的adapter可能是由停车场以外的信息，用来标识停车场类型，大部分都是停车场类型，所以默认为停车场类型
        /// </summary>
        string viewType = string.Empty;

        public HomeScreenAdapter(Activity context, List<TableItem> items,string type)
            : base()
        {
            this.context = context;
            this.items = items;
            viewType = type;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override TableItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The item is read before the branch because every layout uses it; a position out of
            // range throws here.
            var item = items[position];
            View view = convertView;
            if (viewType == "01")
            {
                if (view == null) // no view to re-use, create new
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.ModelListItem, null);
              
                }
                view.FindViewById<TextView>(Resource.Id.Text1).Text = item.Heading;
                TextView tvAddr = view.FindViewById<TextView>(Resource.Id.Text2);
                // Addresses longer than 14 characters are split after the 12th, so a 20-character
                // address becomes 12 characters, a line break, then the other 8. Addresses of 13
                // or 14 characters stay on one line.
                if (item.SubHeading.Length > 14)
                {
                    tvAddr.Text = item.SubHeading.Substring(0, 12) + "\n" + item.SubHeading.Substring(12);
                }
                else
                {
                    tvAddr.Text = item.SubHeading;
                }
              
                TextView tvImageButton = view.FindViewById<TextView>(Resource.Id.imageButton);
                TextView tvParkNum = view.FindViewById<TextView>(Resource.Id.Text3);
                // The count is set before the badge check so that a recycled row never keeps an
                // old number; zero then clears it.
                tvParkNum.Text = item.ParkingNum;
                TextView tvDistance=view.FindViewById<TextView>(Resource.Id.tv_distance);
                // Distance is already in kilometres from FillListView, so only the unit is added
                // here.
                tvDistance.Text = item.Distance + "km";
                // Zero free spaces shows the parktop badge with no number. From 1 to 49 shows
                // parked, and 50 or more shows parktop again; for example, "37" gives parked and
                // "120" gives parktop. Any non-numeric count makes int.Parse throw.
                if (item.ParkingNum == "0")
                {
                    tvImageButton.SetBackgroundResource(Resource.Drawable.parktop);
                    tvParkNum.Text = string.Empty;
                }
                else if (int.Parse(item.ParkingNum) < 50)
                {
                    tvImageButton.SetBackgroundResource(Resource.Drawable.parked);
                }
                else
                {
                    tvImageButton.SetBackgroundResource(Resource.Drawable.parktop);
                }
               
            }
            else if (viewType == "03")
            {
                if (view == null) // no view to re-use, create new
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.parkadapter_item, null);
                   
                }
                TextView tvAddr = view.FindViewById<TextView>(Resource.Id.Text2);
                // Same 14/12 split as layout "01"; roadside addresses already start with their row
                // number.
                if (item.SubHeading.Length > 14)
                {
                    tvAddr.Text = item.SubHeading.Substring(0, 12) + "\n" + item.SubHeading.Substring(12);
                }
                else
                {
                    tvAddr.Text = item.SubHeading;
                }
                TextView tvDistance = view.FindViewById<TextView>(Resource.Id.tv_distance);
                tvDistance.Text = item.Distance + "km";

            }
            else if (viewType == "02")
            {
                if (view == null) // no view to re-use, create new
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.OtherListItem, null);
                }
                // Despite its name, tvAddr holds the heading line in this layout.
                TextView tvAddr = view.FindViewById<TextView>(Resource.Id.Text1);
                view.FindViewById<TextView>(Resource.Id.Text2).Text = item.SubHeading;
                // Headings longer than 17 characters are broken at 17; a 25-character heading
                // becomes 17 characters, a line break, then 8.
                if (item.Heading.Length > 17)
                {
                    tvAddr.Text = item.Heading.Substring(0, 17) + "\n" + item.Heading.Substring(17);
                }
                else
                {
                    tvAddr.Text = item.Heading;
                }
            }
            return view;
            
        }
    
    }
}
