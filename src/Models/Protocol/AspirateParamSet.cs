/*
 * Maps one aspiration parameter set. Modes, sensitivities, heights, volumes and flags all stay as
 * raw element text. Only the pre-mix data is a nested object. An absent element leaves its
 * property null.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class AspirateParamSet
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        /// <summary>
        /// Mode and sensitivity values are free text here; nothing restricts them to known values.
        /// </summary>
        [XmlElement("AspirationMode")]
        public string AspirationMode { get; set; }
        [XmlElement("AspirationCLLDSensitivity")]
        public string AspirationCLLDSensitivity { get; set; }
        [XmlElement("AspirationPLLDSensitivity")]
        public string AspirationPLLDSensitivity { get; set; }
        [XmlElement("MaxDeltaLLD")]
        public string MaxDeltaLLD { get; set; }
        [XmlElement("MaxZHeightTolerance")]
        public string MaxZHeightTolerance { get; set; }
        [XmlElement("ImmersionDepth")]
        public string ImmersionDepth { get; set; }
        [XmlElement("AspirationHeight")]
        public string AspirationHeight { get; set; }
        [XmlElement("AspirationTrackEnd")]
        public string AspirationTrackEnd { get; set; }
        [XmlElement("NewLLD")]
        public string NewLLD { get; set; }
        [XmlElement("CLLDMonitoring")]
        public string CLLDMonitoring { get; set; }
        [XmlElement("PMonitoring")]
        public string PMonitoring { get; set; }
        /// <summary>
        /// Spitback and waste volumes are independent strings, and no check ties them to each other
        /// or to any capacity.
        /// </summary>
        [XmlElement("SpitbackVolume")]
        public string SpitbackVolume { get; set; }
        [XmlElement("WasteVolume")]
        public string WasteVolume { get; set; }
        [XmlElement("UpdateLL")]
        public string UpdateLL { get; set; }
        [XmlElement("NonCentricDx")]
        public string NonCentricDx { get; set; }
        [XmlElement("NonCentricDy")]
        public string NonCentricDy { get; set; }
        /// <summary>
        /// The PreMix flag and the PreMixData object are read separately. Nothing links them, so
        /// data can be present while the flag says off, or the reverse.
        /// </summary>
        [XmlElement("PreMix")]
        public string PreMix { get; set; }
        [XmlElement("PreMixMode")]
        public string PreMixMode { get; set; }
        [XmlElement("PreMixData")]
        public PreMixData PreMixData { get; set; }
    }
}
