// Stand-in of the Baidu Map SDK's route planning (Com.Baidu.Mapapi.Search.Route) as Xamarin binds it: a small
// replacement of Baidu's routing server. A driving route goes along the east-west street of the start, then
// the north-south street of the end; the result arrives through the main-thread queue.
using System.Collections.Generic;
using System.Linq;
using Android.Host;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Search.Core;
using Com.Baidu.Mapapi.Utils;

namespace Com.Baidu.Mapapi.Search.Route
{
    public interface IOnGetRoutePlanResultListener
    {
        void OnGetDrivingRouteResult(DrivingRouteResult result);
        void OnGetTransitRouteResult(TransitRouteResult result);
        void OnGetWalkingRouteResult(WalkingRouteResult result);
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
            public string Instructions { get; internal set; }
            /// <summary>Length in metres.</summary>
            public int Distance { get; internal set; }
            public IList<LatLng> WayPoints { get; internal set; }
        }
    }

    public class DrivingRouteResult : SearchResult
    {
        internal DrivingRouteResult() { }
        /// <summary>The routes found (one here); null when nothing was found.</summary>
        public IList<DrivingRouteLine> RouteLines { get; internal set; }
    }

    public class TransitRouteResult : SearchResult { internal TransitRouteResult() { } }

    public class WalkingRouteResult : SearchResult { internal WalkingRouteResult() { } }

    public class RoutePlanSearch : Java.Lang.Object
    {
        IOnGetRoutePlanResultListener listener;
        bool destroyed;

        RoutePlanSearch() { }
        public static RoutePlanSearch NewInstance() => new RoutePlanSearch();

        public void SetOnGetRoutePlanResultListener(IOnGetRoutePlanResultListener listener) => this.listener = listener;

        /// <summary>Plans a driving route between the two nodes; without a start or end point nothing is found.</summary>
        public bool DrivingSearch(DrivingRoutePlanOption option)
        {
            if (destroyed) return false;
            LatLng from = option?.from?.location, to = option?.to?.location;
            var result = from == null || to == null
                ? new DrivingRouteResult { Error = SearchResult.ERRORNO.ResultNotFound }
                : new DrivingRouteResult { RouteLines = new List<DrivingRouteLine> { Plan(Copy(from), Copy(to)) } };
            Device.Post(() => listener?.OnGetDrivingRouteResult(result));
            return true;
        }

        public void Destroy()
        {
            destroyed = true;
            listener = null;
        }

        static LatLng Copy(LatLng p) => new LatLng(p.Latitude, p.Longitude);

        /// <summary>Start → corner (the start's latitude, the end's longitude) → end; legs of no length are left out.</summary>
        static DrivingRouteLine Plan(LatLng from, LatLng to)
        {
            var corner = new LatLng(from.Latitude, to.Longitude);
            var steps = new List<DrivingRouteLine.DrivingStep>();
            AddStep(steps, from, corner, to.Longitude >= from.Longitude ? "东" : "西");
            AddStep(steps, corner, to, to.Latitude >= from.Latitude ? "北" : "南");
            if (steps.Count == 0) AddStep(steps, from, to, "东", always: true);
            steps[steps.Count - 1].Instructions += "，到达终点";
            return new DrivingRouteLine
            {
                Starting = new RouteNode { Title = "起点", Location = from },
                Terminal = new RouteNode { Title = "终点", Location = to },
                AllStep = steps,
                Distance = steps.Sum(s => s.Distance),
            };
        }

        static void AddStep(List<DrivingRouteLine.DrivingStep> steps, LatLng a, LatLng b, string direction, bool always = false)
        {
            int metres = (int)System.Math.Round(DistanceUtil.GetDistance(a, b));
            if (metres == 0 && !always) return;
            steps.Add(new DrivingRouteLine.DrivingStep
            {
                Instructions = $"向{direction}行驶{metres}米",
                Distance = metres,
                WayPoints = new List<LatLng> { Copy(a), Copy(b) },
            });
        }
    }
}
