/*
 * Handles a click on one bus-station row. When flag is set, it toggles the row's arrival-time
 * line. For type "01", it also cycles a direction indicator and refreshes live arrival data. When
 * flag is clear, it opens ParkingRoutePlan with the station's coordinates and name. The live
 * refresh chains two service calls. getBusRunTime gets the line id for the bus number, then
 * getcarInfo queries the real-time reply for that line, stop and direction. Both parse the first
 * element of each tag and swallow errors, returning partly filled objects.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Xml;
using RALVENEX.Baidumapsdk.demo;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    class OnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private Activity context;
        private View view;
        /// <summary>
        /// Each listener instance creates its own service client, used by both lookups.
        /// </summary>
        public RALVENEX.Baidumapsdk.demo.BusInfoService.CNService cnservice = new BusInfoService.CNService();

        /// <summary>
        /// Row kind: "01" enables the direction toggle and live lookup, and "02" adds the address
        /// extra when opening the route page.
        /// </summary>
        string type = string.Empty;
        BusStationInfo item;
        /// <summary>
        /// Selects the branch in OnClick: true toggles details inside the row, and false navigates
        /// away.
        /// </summary>
        bool flag = false;
        public OnClickListener(Activity bsv, View view, string type, bool flag, BusStationInfo item)
        {
            this.context = bsv;
            this.view = view;
            this.type = type;
            this.item = item;
            this.flag = flag;
        }
        public void OnClick(View v)
        {
            TextView tvBustime = view.FindViewById<TextView>(Resource.Id.bushistoryitemtime);
            if (flag && type == "01")
            {

                ImageView img = view.FindViewById<ImageView>(Resource.Id.imgbus);
                TextView tv = view.FindViewById<TextView>(Resource.Id.tranfer_direction);
                // The direction text cycles from empty to up, to down, back to up. Only switching
                // to up triggers a live lookup, always with direction "0"; switching to down
                // changes just the icon and text.
                if (tv.Text.Trim() == string.Empty)
                {
                    img.SetBackgroundResource(Resource.Drawable.bus_up);
                    tv.Text = "up";
                    GetView("0");
                }
                else if (tv.Text.Trim() == "up")
                {
                    img.SetBackgroundResource(Resource.Drawable.bus_down);
                    tv.Text = "down";
                   
                }
                else
                {
                    img.SetBackgroundResource(Resource.Drawable.bus_up);
                    tv.Text = "up";
                    GetView("0");
                }
            }
            // This runs after the direction block, so with flag set every click also flips the
            // time line between visible and invisible.
            if (flag)
            {
                if (tvBustime.Visibility == ViewStates.Invisible)
                    tvBustime.Visibility = ViewStates.Visible;
                else
                    tvBustime.Visibility = ViewStates.Invisible;
            }
            else
            {
                Intent mBus = null;
                mBus = new Intent(context, typeof(ParkingRoutePlan));
                // Coordinates are formatted with InvariantCulture, so the decimal separator is "."
                // whatever the device locale.
                mBus.PutExtra("endLat", item.Location.Latitude.ToString(CultureInfo.InvariantCulture));
                mBus.PutExtra("endlnt", item.Location.Longitude.ToString(CultureInfo.InvariantCulture));
                mBus.PutExtra("Name", item.BusName);
                // Only type "02" rows send their address; other rows send just coordinates and
                // name.
                if (type == "02")
                    mBus.PutExtra("address", item.BusAddr);
                context.StartActivity(mBus);
            }
           
        }

        /// <summary>
        /// Writes the arrival summary into the row's time text. It shows the unknown-info text when
        /// any of stopdis, distance or time is empty, when stopdis is the literal "null", or when
        /// any exception is thrown.
        /// </summary>
        public void GetView(string diretion = "0")
        {
            try
            {
                TextView tvTime = view.FindViewById<TextView>(Resource.Id.bushistoryitemtime);
                // The bus number gets 路 appended before lookup, e.g. "71" becomes "71路".
                string BusNo = item.BusNo + "路";
                BusLinsInfo busLinsInfo = getBusRunTime(BusNo);
                // If the first lookup failed, line_id stays unset and is passed on as is.
                string LineId = busLinsInfo.line_id;
                string StopId = item.Id;
                car CarsInfo = getcarInfo(BusNo, LineId, StopId, diretion);
                if (string.IsNullOrEmpty(CarsInfo.stopdis) || string.IsNullOrEmpty(CarsInfo.distance) || string.IsNullOrEmpty(CarsInfo.time))
                {
                    tvTime.Text = "信息未知";
                }
                else if (CarsInfo.stopdis == "null")
                {
                      tvTime.Text = "信息未知";
                }
                else
                {
                    // time is treated as seconds and integer-divided by 60, e.g. "150" gives 2
                    // minutes; a non-numeric value throws into the catch below.
                    tvTime.Text = CarsInfo.terminal + "还有" + CarsInfo.stopdis + "站 距离" + CarsInfo.distance + "米 " + int.Parse(CarsInfo.time) / 60 + "分钟";
                }
            }
            catch (Exception ex)
            {
                view.FindViewById<TextView>(Resource.Id.bushistoryitemtime).Text = "信息未知";
            }
        }

        /// <summary>
        /// Prepends an XML declaration to the service reply, loads it, and copies the trimmed text
        /// of the first element of each known tag. Absent tags leave their fields unset. Any
        /// service or parse error is swallowed, and the fields filled so far are returned.
        /// </summary>
        public BusLinsInfo getBusRunTime(string BusNo)
        {
            BusLinsInfo busLinsInfo = new BusLinsInfo();
            try
            {
                string BusInfo = cnservice.ReturnBusEssentialInformation(BusNo);
                BusInfo = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + BusInfo;
                XmlDataDocument xmlDoc = new XmlDataDocument();
                // A null resolver stops the parser from fetching external entities or DTDs
                // referenced by the reply.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(BusInfo);
                XmlNodeList start_earlytime = xmlDoc.GetElementsByTagName("start_earlytime");
                if (start_earlytime != null && start_earlytime.Count > 0)
                {
                   busLinsInfo.start_earlytime = start_earlytime[0].InnerText.Trim();
                }
                XmlNodeList start_latetime = xmlDoc.GetElementsByTagName("start_latetime");
                if (start_latetime != null && start_latetime.Count > 0)
                {
                    busLinsInfo.start_latetime = start_latetime[0].InnerText.Trim();
                }
                XmlNodeList start_stop = xmlDoc.GetElementsByTagName("start_stop");
                if (start_stop != null && start_stop.Count > 0)
                {
                    busLinsInfo.start_stop = start_stop[0].InnerText.Trim();
                }
                XmlNodeList end_stop = xmlDoc.GetElementsByTagName("end_stop");
                if (end_stop != null && end_stop.Count > 0)
                {
                    busLinsInfo.end_stop = end_stop[0].InnerText.Trim();
                }
                XmlNodeList end_earlytime = xmlDoc.GetElementsByTagName("end_earlytime");
                if (end_earlytime != null && end_earlytime.Count > 0)
                {
                    busLinsInfo.end_earlytime = end_earlytime[0].InnerText.Trim();
                }
                XmlNodeList end_latetime = xmlDoc.GetElementsByTagName("end_latetime");
                if (end_latetime != null && end_latetime.Count > 0)
                {
                    busLinsInfo.end_latetime = end_latetime[0].InnerText.Trim();
                }
                XmlNodeList line_id = xmlDoc.GetElementsByTagName("line_id");
                if (line_id != null && line_id.Count > 0)
                {
                    busLinsInfo.line_id = line_id[0].InnerText.Trim();
                }
                XmlNodeList line_name = xmlDoc.GetElementsByTagName("line_name");
                if (line_name != null && line_name.Count > 0)
                {
                    busLinsInfo.line_name = line_name[0].InnerText.Trim();
                }
            }
            catch (Exception ex) { }
            return busLinsInfo;
        }

        /// <summary>
        /// Follows the same pattern for the real-time reply, which is loaded as returned without a
        /// prepended declaration. Only terminal, stopdis, distance and time are read.
        /// </summary>
        public car getcarInfo(string name, string lineid, string stopid, string diretion)
        {
            car carInfo = new car();
            try
            {
                string CarsInfo = cnservice.ReturnBusRealTimeInformation(name, lineid, stopid, diretion);
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(CarsInfo);
                XmlNodeList terminal = xmlDoc.GetElementsByTagName("terminal");
                if (terminal != null && terminal.Count > 0)
                {
                    carInfo.terminal = terminal[0].InnerText.Trim();
                }
                XmlNodeList stopdis = xmlDoc.GetElementsByTagName("stopdis");
                if (stopdis != null && stopdis.Count > 0)
                {
                    carInfo.stopdis = stopdis[0].InnerText.Trim();
                }
                XmlNodeList distance = xmlDoc.GetElementsByTagName("distance");
                if (distance != null && distance.Count > 0)
                {
                    carInfo.distance = distance[0].InnerText.Trim();
                }
                XmlNodeList time = xmlDoc.GetElementsByTagName("time");
                if (time != null && time.Count > 0)
                {
                    carInfo.time = time[0].InnerText.Trim();
                }
            }
            catch (Exception ex) { }
            return carInfo;
        }
    }
}
