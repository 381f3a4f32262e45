/*
 * Maps a BioFBBegin element: its Type and Class attributes and its ScriptItemVersion, Number and
 * Name child elements, all held as plain strings.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class BioFBBegin
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("Name")]
        public string? Name { get; set; }
    }
}
