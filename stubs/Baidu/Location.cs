// Stand-in of Baidu's location SDK (Com.Baidu.Location) as Xamarin binds it: LocationClient delivers the
// phone's GPS fix to its listeners through the main-thread queue, in BD-09 when the option asks for "bd09ll".
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Com.Baidu.Mapapi.Utils;

namespace Com.Baidu.Location
{
    public interface IBDLocationListener
    {
        void OnReceiveLocation(BDLocation location);
        void OnReceivePoi(BDLocation location);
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
        /// <summary>"gcj02" (the SDK's default: the fix as it is), or "bd09ll" (converted to BD-09).</summary>
        public string CoorType { get; set; } = "gcj02";
        public int Priority { get; set; }
        public string ProdName { get; set; }
        public int ScanSpan { get; set; }
    }

    public class LocationClient : Java.Lang.Object
    {
        readonly List<IBDLocationListener> listeners = new List<IBDLocationListener>();

        public LocationClient(Context context) { }

        public LocationClientOption LocOption { get; set; } = new LocationClientOption();
        public bool IsStarted { get; private set; }

        public void RegisterLocationListener(IBDLocationListener listener)
        {
            if (listener != null && !listeners.Contains(listener)) listeners.Add(listener);
        }

        /// <summary>Starts locating: a first fix follows.</summary>
        public void Start()
        {
            if (IsStarted) return;
            IsStarted = true;
            DeliverFix();
        }

        public void Stop() => IsStarted = false;

        /// <summary>Asks for a fix: 0 when asked, 1 when the client is not started (the SDK's codes).</summary>
        public int RequestLocation()
        {
            if (!IsStarted) return 1;
            DeliverFix();
            return 0;
        }

        /// <summary>The fix arrives later on the main thread; none while GPS is off or once the client is stopped.</summary>
        void DeliverFix()
        {
            Device.Post(() =>
            {
                if (!IsStarted || !Device.GpsOn) return;
                var location = new BDLocation { Latitude = Device.GpsLatitude, Longitude = Device.GpsLongitude };
                if (LocOption?.CoorType == "bd09ll")
                {
                    var bd = CoordinateConverter.ToBd09(location.Latitude, location.Longitude);
                    location.Latitude = bd.Latitude;
                    location.Longitude = bd.Longitude;
                }
                foreach (var listener in listeners.ToArray())
                    listener.OnReceiveLocation(location);
            });
        }
    }
}
