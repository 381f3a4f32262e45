/*
 * Maps one ICTube element: Type and Class attributes plus a labware ID and two volume figures kept
 * as text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ICTube
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("LabwareID")]
        public string? LabwareID { get; set; }

        /// <summary>
        /// Neither the capacity nor the additional volume is parsed or checked here.
        /// </summary>
        [XmlElement("TotalVolumeCapacity")]
        public string? TotalVolumeCapacity { get; set; }

        [XmlElement("AdditionalTubeDependingVolume")]
        public string? AdditionalTubeDependingVolume { get; set; }
    }
}
