/*
 * Maps an EluateItem element, holding its Type and Class attributes and four volume values taken
 * from child-element text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class EluateItem
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("EluateItemVersion")]
        public string? EluateItemVersion { get; set; }

        /// <summary>
        /// The volumes are strings, so any arithmetic or comparison needs parsing by the caller. A
        /// missing element yields null.
        /// </summary>
        [XmlElement("EluateVolume")]
        public string? EluateVolume { get; set; }

        [XmlElement("MinElutionVol")]
        public string? MinElutionVol { get; set; }

        [XmlElement("BufferVolume")]
        public string? BufferVolume { get; set; }

        [XmlElement("ExpectedVolumeBeforeTransferEluate")]
        public string? ExpectedVolumeBeforeTransferEluate { get; set; }
    }
}
