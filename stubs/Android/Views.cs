// Stand-in of Android.Views / Android.Graphics basics as Mono.Android binds them.
using Android.Content;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public virtual int Id { get; set; }
    }
}

namespace Android.Graphics
{
    public partial class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
    }
}

namespace Android.Support.V4.App
{
    public partial class Fragment : Java.Lang.Object
    {
        public virtual int Id { get; set; }
    }
}
