/*
 * One car entry as read by XmlSerializer: terminal, stopdis, distance and time come from
 * attributes of the same names and stay strings.
 */
using System.Xml.Serialization;
namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{
    public class car
    {
        [XmlAttribute(AttributeName = "terminal")]
        public string terminal { get; set; }
        [XmlAttribute(AttributeName = "stopdis")]
        public string stopdis { get; set; }
        [XmlAttribute(AttributeName = "distance")]
        public string distance { get; set; }
        [XmlAttribute(AttributeName = "time")]
        public string time { get; set; }
    }
}
