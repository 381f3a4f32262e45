/*
 * Maps mix parameters: sensitivities, tolerances and a repetition count as strings, plus an
 * ordered list of mix steps.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MixParameters
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Version")]
        public string Version { get; set; }
        [XmlElement("MixMode")]
        public string MixMode { get; set; }
        [XmlElement("CLLDSensitivity")]
        public string CLLDSensitivity { get; set; }
        [XmlElement("PLLDSensitivity")]
        public string PLLDSensitivity { get; set; }
        [XmlElement("UpdateLL")]
        public string UpdateLL { get; set; }
        [XmlElement("MaxDeltaLLD")]
        public string MaxDeltaLLD { get; set; }
        [XmlElement("MaxZHeightTolerance")]
        public string MaxZHeightTolerance { get; set; }
        /// <summary>
        /// MixStep elements repeat without a wrapper and are appended in document order, so their
        /// order follows the XML.
        /// </summary>
        [XmlElement("MixStep")]
        public List<MixStep> MixStep { get; set; }
        /// <summary>
        /// The repetition count is text, so "3" is not an int until parsed, and a malformed value
        /// still deserializes.
        /// </summary>
        [XmlElement("NrMixRepetitions")]
        public string NrMixRepetitions { get; set; }
    }
}
