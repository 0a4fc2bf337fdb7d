/*
 * XmlSerializer root for a cars document; each repeated car element becomes one entry in data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    [XmlRoot("cars")]
    public class Cars
    {
        public String result { get; set; }

        [XmlElement("car")]
        public List<car> data { get; set; }
    }
}
