/*
 * Maps a ParallelExecutionBegin element: Type and Class attributes and version, number and
 * SyncStrategy text. It holds no reference to separator or end objects.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ParallelExecutionBegin
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("SyncStrategy")]
        public string? SyncStrategy { get; set; }
    }
}
