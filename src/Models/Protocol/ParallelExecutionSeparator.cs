/*
 * Maps a ParallelExecutionSeparator element holding just its Type and Class attributes and its
 * ScriptItemVersion and Number text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ParallelExecutionSeparator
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
