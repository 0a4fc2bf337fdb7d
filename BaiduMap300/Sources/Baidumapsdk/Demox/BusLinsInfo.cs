/*
 * Holds one bus line's start and end stop names, the first and last times at each end, the line id
 * and the line name, all as strings. BusInfoDetail's getBusRunTime fills it by reading XML
 * elements by hand.
 */
using System.Xml;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Com.Baidu.Mapapi;
using Com.Baidu.Mapapi.Model;
using Com.Baidu.Mapapi.Map;
using Com.Baidu.Mapapi.Search.Busline;
using Com.Baidu.Mapapi.Search.Poi;
using Com.Baidu.Mapapi.Search.Route;
using Android.Graphics;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    public class BusLinsInfo
    {
        /// <summary>
        /// These attributes affect only XmlSerializer, which would map each property to an XML
        /// attribute of the same name rather than to an element.
        /// </summary>
        [XmlAttribute(AttributeName="start_stop")]
        public string start_stop { get; set; }
        [XmlAttribute(AttributeName="start_earlytime")]
        public string start_earlytime { get; set; }
        [XmlAttribute(AttributeName="start_latetime")]
        public string start_latetime { get; set; }
        [XmlAttribute(AttributeName="end_stop")]
        public string end_stop { get; set; }
        [XmlAttribute(AttributeName="end_earlytime")]
        public string end_earlytime { get; set; }
        [XmlAttribute(AttributeName="end_latetime")]
        public string end_latetime { get; set; }
        [XmlAttribute(AttributeName="line_id")]
        public string line_id { get; set; }
        [XmlAttribute(AttributeName="line_name")]
        public string line_name { get; set; }

    }
}
