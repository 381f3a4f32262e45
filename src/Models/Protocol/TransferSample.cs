/*
 * Maps a TransferSample element with the attributes, version, number and four parameter sets
 * shared with the other transfer steps, plus one extra text element.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class TransferSample
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("PipetParamSet")]
        public PipetParamSet? PipetParamSet { get; set; }

        [XmlElement("TipUsageParamSet")]
        public TipUsageParamSet? TipUsageParamSet { get; set; }

        [XmlElement("AspirateParamSet")]
        public AspirateParamSet? AspirateParamSet { get; set; }

        [XmlElement("DispenseParamSet")]
        public DispenseParamSet? DispenseParamSet { get; set; }

        /// <summary>
        /// ValidateTubeInsertsAndPositions is kept as a string rather than a bool, so its text is
        /// not interpreted here.
        /// </summary>
        [XmlElement("ValidateTubeInsertsAndPositions")]
        public string? ValidateTubeInsertsAndPositions { get; set; }
    }
}
