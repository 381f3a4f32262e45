/*
 * Maps a MITAVIKPack element with Type and Class attributes, an IdentNr and a MaxSampleCount, both
 * kept as unparsed text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MITAVIKPack
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("IdentNr")]
        public string? IdentNr { get; set; }

        [XmlElement("MaxSampleCount")]
        public string? MaxSampleCount { get; set; }
    }
}
