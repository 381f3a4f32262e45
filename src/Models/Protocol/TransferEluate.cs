/*
 * Maps a TransferEluate element for XmlSerializer with Type and Class attributes, version and
 * number text, and four nested parameter-set objects.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class TransferEluate
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        /// <summary>
        /// Its members match LiquidToWaste and AddIC one for one, but the types are separate, so a
        /// change to one class does not reach the others.
        /// </summary>
        [XmlElement("PipetParamSet")]
        public PipetParamSet? PipetParamSet { get; set; }

        [XmlElement("TipUsageParamSet")]
        public TipUsageParamSet? TipUsageParamSet { get; set; }

        [XmlElement("AspirateParamSet")]
        public AspirateParamSet? AspirateParamSet { get; set; }

        [XmlElement("DispenseParamSet")]
        public DispenseParamSet? DispenseParamSet { get; set; }
    }
}
