/*
 * Feeds a grid one image per drawable resource id in the supplied array. It reuses a recycled
 * ImageView when the grid passes one, and otherwise creates a new view. Positions double as item
 * ids.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, Label = "", MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Sensor)]
	public class GridViewAdapter : BaseAdapter
    {
        private Activity context;
        int[] thumbIds;
        public GridViewAdapter(Activity c, int[] thumbIds)
        {
            context = c;
            this.thumbIds = thumbIds;
        }

        /// <summary>
        /// The item count is the array length, so a null array throws here.
        /// </summary>
        public override int Count
        {
            get
            {
                return thumbIds.Length;
            }
        }

        /// <summary>
        /// Items are not exposed as objects; callers work by position, and GetItemId returns that
        /// position unchanged.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ImageView imageView;
            // New views are 135 by 85 in layout units, center-cropped, with 8 of padding on each
            // side. Recycled views keep those settings and only get a new image.
            if (convertView == null)
            {
                imageView = new ImageView(context);
                imageView.LayoutParameters = new AbsListView.LayoutParams(135, 85);
                imageView.SetScaleType(ImageView.ScaleType.CenterCrop);
                imageView.SetPadding(8, 8, 8, 8);
            }
            else
            {
                imageView = (ImageView)convertView;
            }
            imageView.SetImageResource(thumbIds[position]);
            return imageView;
        }

    }
}
