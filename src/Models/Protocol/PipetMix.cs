/*
 * Maps a PipetMix element: Type and Class attributes, version and number text, and nested
 * pipetting, tip-usage and mix parameter objects.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class PipetMix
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
        /// Unlike the transfer steps, it has no aspirate or dispense parameter sets; MixParameters
        /// is the only other nested object.
        /// </summary>
        [XmlElement("PipetParamSet")]
        public PipetParamSet? PipetParamSet { get; set; }

        [XmlElement("TipUsageParamSet")]
        public TipUsageParamSet? TipUsageParamSet { get; set; }

        [XmlElement("MixParameters")]
        public MixParameters? MixParameters { get; set; }
    }
}
