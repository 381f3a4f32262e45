/*
 * Maps a LoadRodcover element that carries only Type and Class attributes and ScriptItemVersion
 * and Number text, with no step parameters.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class LoadRodcover
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }
    }
}
