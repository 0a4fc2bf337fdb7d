/*
 * Plain row data: heading and subheading text, both empty strings rather than null until set, and
 * an image resource id that starts at 0.
 */
using Android.Graphics.Drawables;
using Com.Baidu.Mapapi.Model;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    public class BusSationItem
    {
        string _Heading = string.Empty;
        public string Heading
        {
            get { return _Heading; }
            set { _Heading = value; }
        }
        string _SubHeading = string.Empty;
        public string SubHeading
        {
            get { return _SubHeading; }
            set { _SubHeading = value; }
        }
        int _ImageResourceId;
        public int ImageResourceId
        {
            get { return _ImageResourceId; }
            set { _ImageResourceId = value; }
        }
    }
}
