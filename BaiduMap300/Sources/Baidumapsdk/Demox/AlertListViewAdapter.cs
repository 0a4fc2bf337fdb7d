/*
 * Turns a list of strings into rows of Android's built-in two-line list item, so short text
 * choices can be shown inside alert dialogs. Each row puts its string in the first text line only.
 * Views are recycled through convertView, and a row's id is just its position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    class AlertListViewAdapter : BaseAdapter<string>
    {
        private Activity _context=null;
        private List<string> _lstDataItem=null;
        private string type = string.Empty;

        /// <summary>
        /// The list is held by reference, not copied, so items added to it later show up once the
        /// list view refreshes.
        /// </summary>
        public AlertListViewAdapter(Activity context, List<string> lstDataItem,string type="1")
        {
            _context = context;
            _lstDataItem = lstDataItem;
        }



        public override long GetItemId(int position)
        {
            return position;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // A new row is inflated only when Android offers no recycled view. A recycled view
            // already has the same two-line layout.
            if (convertView == null)
            {
                //------更改演示列表，具体可以根据Android原来默认的Layout来确定样式----------
               convertView = _context.LayoutInflater.Inflate(Android.Resource.Layout.TwoLineListItem, null);
            }
            // Only the first line gets text; the second line of the built-in layout is left as the
            // layout makes it.
            convertView.FindViewById<TextView>(Android.Resource.Id.Text1).SetText(this[position], TextView.BufferType.Normal);
            return convertView;
        }

        public override int Count //得到数据视图的大小
        {
            get { return _lstDataItem.Count; }
        }

        public override string this[int index]  //返回包含在指定位置的行的数据 
        {
            get { return _lstDataItem[index]; }
        }
    }
}
