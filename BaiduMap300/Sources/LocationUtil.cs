/*
 * Holds the device's latest location for the whole process. getInstance creates one instance on
 * its first call. The constructor sets up a LocationClient for GPS-enabled, network-first fixes in
 * bd09ll coordinates every 5000 ms, registers a listener, starts the client and requests a fix.
 * Each callback stores the raw BDLocation and copies its latitude and longitude into
 * mBaseLocation, which getLocation and getBaseLocation return. Until the first fix arrives, these
 * return null and 0/0.
 */
using System;
using Android.App;
using Com.Baidu.Location;
using Android.Util;
using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Model;
using Android.Graphics;
using Android.Support.V4.App;

namespace RALVENEX.Baidumapsdk.demo.Sources
{

    public class LocationUtil
    {
        private static readonly bool DEBUG = true;
        private static readonly String TAG = "LocationUtil";

        /// <summary>
        /// Once set, getInstance ignores its context argument and always returns this first
        /// instance.
        /// </summary>
        private static LocationUtil mInstance;
        private Com.Baidu.Location.BDLocation mLocation;
        private LocationClient mLocationClient;

        public static LocationUtil getInstance(Activity context)
        {
            if (mInstance == null)
            {
                mInstance = new LocationUtil(context);
            }
            return mInstance;
        }

        public MLocation mBaseLocation = new MLocation();

        public LocationUtil(Activity context)
        {
            //用百度地图sdk中的LocationclientOption类来设置location中心的属性
            mLocationClient = new LocationClient(context);
            IBDLocationListener myListener = new MyLocationListenner(context);

            // Options are assigned before Start, so the client starts with them.
            initParams();
            mLocationClient.RegisterLocationListener(myListener);
            mLocationClient.Start();
            mLocationClient.RequestLocation();

        }

        /**
         * 开始定位
         */
        public void startMonitor()
        {
            /*
             * 当所设的整数值大于等于1000（ms）时，定位SDK内部使用定时定位模式。调用requestLocation( )后，
			 * 每隔设定的时间，定位SDK就会进行一次定位。如果定位SDK根据定位依据发现位置没有发生变化，就不会发起网络请求，
			 * 返回上一次定位的结果；如果发现位置改变，就进行网络请求进行定位，得到新的定位结果。
			 * 定时定位时，调用一次requestLocation，会定时监听到定位结果。
			 */
            if (!mLocationClient.IsStarted)
            {
                mLocationClient.Start();
            }
            if (mLocationClient != null && mLocationClient.IsStarted)
            {
                mLocationClient.RequestLocation();
            }
        }

        /**
         * 停止定位
         */
        public void stopMonitor()
        {
            if (mLocationClient != null && mLocationClient.IsStarted)
            {
                mLocationClient.Stop();
            }
        }

        public BDLocation getLocation()
        {
            return mLocation;
        }

        public MLocation getBaseLocation()
        {
            return mBaseLocation;
        }

        class MyLocationListenner : Java.Lang.Object, IBDLocationListener
        {
            private Activity context;
            public MyLocationListenner(Activity context)
            {
                this.context = context;
            }

            //当接收到定位信息时回调该方法。
            public void OnReceiveLocation(BDLocation location)
            {
                if (location == null)
                {
                    return;
                }

                // The nested listener has no link to its outer instance, so it writes through
                // getInstance, which resolves to the shared instance.
                LocationUtil.getInstance(context).mLocation = location;
                LocationUtil.getInstance(context).mBaseLocation.latitude = location.Latitude;
                LocationUtil.getInstance(context).mBaseLocation.longitude = location.Longitude;

            }

            public void OnReceivePoi(BDLocation p0)
            {

            }
        }

        /// <summary>
        /// Plain latitude/longitude pair; both are 0 until the first fix is copied in.
        /// </summary>
        public class MLocation
        {
            public double latitude;
            public double longitude;

            public MLocation()
            { }

        }

        /// <summary>
        /// 初始化Provider的定位方式设置
        /// </summary>
        private void initParams()
        {
            LocationClientOption option = new LocationClientOption();
            option.OpenGps = true;
            // The bd09ll coordinate type is what the map's LatLng values and DistanceUtil
            // elsewhere work in.
            option.CoorType = "bd09ll";                 //坐标类型,百度经纬度坐标
            option.Priority = LocationClientOption.NetWorkFirst;
            option.ProdName = "LocationDemo";
            // The scan interval is in milliseconds, so fixes come every 5 seconds.
            option.ScanSpan = 5000;
            mLocationClient.LocOption = option;


        }


    }
}
