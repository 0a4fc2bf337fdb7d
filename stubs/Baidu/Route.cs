// Stand-in of the Baidu Map SDK's route planning (Com.Baidu.Mapapi.Search.Route) as Xamarin binds it: a small
// replacement of Baidu's routing server. A driving route goes along the east-west street of the start, then
// the north-south street of the end; the result arrives through the main-thread queue.
using System.Collections.Generic;
using Android.Host;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Core;

namespace Com.Baidu.Mapapi.Search.Route
{
    public interface IOnGetRoutePlanResultListener
    {
        void OnGetDrivingRouteResult(DrivingRouteResult result);
    }

    public class PlanNode : Java.Lang.Object
    {
        internal LatLng location;
        PlanNode() { }
        public static PlanNode WithLocation(LatLng location) => new PlanNode { location = location };
    }

    public class DrivingRoutePlanOption : Java.Lang.Object
    {
        internal PlanNode from, to;
        public DrivingRoutePlanOption From(PlanNode from) { this.from = from; return this; }
        public DrivingRoutePlanOption To(PlanNode to) { this.to = to; return this; }
    }

    public class DrivingRouteLine : RouteLine
    {
        internal DrivingRouteLine() { }
        public IList<DrivingStep> AllStep { get; internal set; }

        public class DrivingStep : Java.Lang.Object
        {
            internal DrivingStep() { }
            public IList<LatLng> WayPoints { get; internal set; }
        }
    }

    public class DrivingRouteResult : SearchResult
    {
        internal DrivingRouteResult() { }
        public IList<DrivingRouteLine> RouteLines { get; internal set; }
    }

    public class TransitRouteResult : SearchResult { internal TransitRouteResult() { } }

    public class WalkingRouteResult : SearchResult { internal WalkingRouteResult() { } }

    public class RoutePlanSearch : Java.Lang.Object
    {
        IOnGetRoutePlanResultListener listener;

        RoutePlanSearch() { }
        public static RoutePlanSearch NewInstance() => new RoutePlanSearch();

        public void SetOnGetRoutePlanResultListener(IOnGetRoutePlanResultListener listener) => this.listener = listener;

        /// <summary>Plans a driving route: start → corner (the start's latitude, the end's longitude) → end.</summary>
        public bool DrivingSearch(DrivingRoutePlanOption option)
        {
            LatLng from = option.from.location, to = option.to.location;
            var line = new DrivingRouteLine
            {
                Starting = new RouteNode { Location = from },
                Terminal = new RouteNode { Location = to },
                AllStep = new List<DrivingRouteLine.DrivingStep>
                {
                    new DrivingRouteLine.DrivingStep { WayPoints = new List<LatLng> { from, new LatLng(from.Latitude, to.Longitude), to } },
                },
            };
            var result = new DrivingRouteResult { RouteLines = new List<DrivingRouteLine> { line } };
            Device.Post(() => listener?.OnGetDrivingRouteResult(result));
            return true;
        }

        /// <summary>Results still on their way are no longer delivered.</summary>
        public void Destroy() => listener = null;
    }
}
