/*
 * Maps one dispense parameter set. Modes, heights, tracking and volume bounds stay as strings, and
 * post-mix data is a nested object. Absent elements leave properties null.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class DispenseParamSet
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("DispenseMode")]
        public string DispenseMode { get; set; }
        [XmlElement("DispenseCLLDSensitivity")]
        public string DispenseCLLDSensitivity { get; set; }
        [XmlElement("DispenseHeight")]
        public string DispenseHeight { get; set; }
        [XmlElement("DispenseTracking")]
        public string DispenseTracking { get; set; }
        [XmlElement("DispenseTrackEnd")]
        public string DispenseTrackEnd { get; set; }
        [XmlElement("DVCMode")]
        public string DVCMode { get; set; }
        [XmlElement("ExpectedVolume")]
        public string ExpectedVolume { get; set; }
        /// <summary>
        /// Upper and lower volume are separate strings, with no check that lower is at most upper
        /// or that either is numeric.
        /// </summary>
        [XmlElement("UpperVolume")]
        public string UpperVolume { get; set; }
        [XmlElement("LowerVolume")]
        public string LowerVolume { get; set; }
        [XmlElement("NonCentricDx")]
        public string NonCentricDx { get; set; }
        [XmlElement("NonCentricDy")]
        public string NonCentricDy { get; set; }
        /// <summary>
        /// PostMix and PostMixData are read independently, and nothing keeps them consistent.
        /// </summary>
        [XmlElement("PostMix")]
        public string PostMix { get; set; }
        [XmlElement("PostMixData")]
        public PostMixData PostMixData { get; set; }
    }
}
