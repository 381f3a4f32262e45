/*
 * Maps a SetLysisPosition element with Type and Class attributes and version, number and
 * ToHeatingPosition child text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class SetLysisPosition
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
        /// ToHeatingPosition is a string, not a bool, and its text passes through as read.
        /// </summary>
        [XmlElement("ToHeatingPosition")]
        public string? ToHeatingPosition { get; set; }
    }
}
