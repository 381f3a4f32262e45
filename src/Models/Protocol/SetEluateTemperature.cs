/*
 * Maps a SetEluateTemperature element: Type and Class attributes, version and number, and the
 * Temperature, MaxDeviation and MonitorDelay values as text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class SetEluateTemperature
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        /// <summary>
        /// Temperature and MaxDeviation are kept as separate raw strings, and nothing here combines
        /// or checks them.
        /// </summary>
        [XmlElement("Temperature")]
        public string? Temperature { get; set; }

        [XmlElement("MaxDeviation")]
        public string? MaxDeviation { get; set; }

        [XmlElement("MonitorDelay")]
        public string? MonitorDelay { get; set; }
    }
}
