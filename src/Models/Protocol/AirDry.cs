/*
 * Maps an AirDry XML element: Type and Class come from attributes, and version, number and
 * duration come from child elements.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class AirDry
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
        /// Duration stays raw text, with no unit or range check.
        /// </summary>
        [XmlElement("Duration")]
        public string? Duration { get; set; }
    }
}
