// Stand-in of Baidu's location SDK (Com.Baidu.Location) as Xamarin binds it: LocationClient delivers the
// phone's GPS fix to its listener through the main-thread queue, in BD-09 (the "bd09ll" the app asks for).
using Android.Content;
using Android.Host;
using Com.Baidu.Mapapi.Utils;

namespace Com.Baidu.Location
{
    public interface IBDLocationListener
    {
        void OnReceiveLocation(BDLocation location);
    }

    public class BDLocation : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationClientOption : Java.Lang.Object
    {
        public const int NetWorkFirst = 2;

        public bool OpenGps { get; set; }
        public string CoorType { get; set; }
        public int Priority { get; set; }
        public string ProdName { get; set; }
        public int ScanSpan { get; set; }
    }

    public class LocationClient : Java.Lang.Object
    {
        IBDLocationListener listener;

        public LocationClient(Context context) { }

        public LocationClientOption LocOption { get; set; }
        public bool IsStarted { get; private set; }

        public void RegisterLocationListener(IBDLocationListener listener) => this.listener = listener;

        /// <summary>Starts locating: a first fix follows.</summary>
        public void Start()
        {
            IsStarted = true;
            DeliverFix();
        }

        public void Stop() => IsStarted = false;

        /// <summary>Asks for a fix; 0: asked (the SDK's code).</summary>
        public int RequestLocation()
        {
            DeliverFix();
            return 0;
        }

        /// <summary>The fix arrives later on the main thread; none while GPS is off.</summary>
        void DeliverFix()
        {
            Device.Post(() =>
            {
                if (!Device.GpsOn) return;
                var bd = CoordinateConverter.ToBd09(Device.GpsLatitude, Device.GpsLongitude);
                listener.OnReceiveLocation(new BDLocation { Latitude = bd.Latitude, Longitude = bd.Longitude });
            });
        }
    }
}
