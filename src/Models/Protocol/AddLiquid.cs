/*
 * Maps one AddLiquid XML element for XmlSerializer. It has the same attribute, version, number and
 * four parameter-set members as the other pipetting steps, plus a nested AddLiquidParameters
 * element.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class AddLiquid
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
        /// A missing AddLiquidParameters element leaves this null after deserialization, so readers
        /// must check it before use.
        /// </summary>
        [XmlElement("AddLiquidParameters")]
        public AddLiquidParameters? AddLiquidParameters { get; set; }
    }
}
