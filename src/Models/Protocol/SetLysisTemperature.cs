/*
 * Maps a SetLysisTemperature element: Type and Class attributes plus version, number and one
 * Temperature value, all stored as unparsed strings.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class SetLysisTemperature
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("Temperature")]
        public string? Temperature { get; set; }
    }
}
