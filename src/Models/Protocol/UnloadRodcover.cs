/*
 * Maps an UnloadRodcover element, which carries only Type and Class attributes and
 * ScriptItemVersion and Number text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class UnloadRodcover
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
