/*
 * Maps a MixExtractor element for XmlSerializer. Type and Class come from attributes, and the
 * mixing duration, frequencies, factors, MagMixing, drop-catcher flag, volume and height come from
 * same-named child elements.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MixExtractor
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("MixingDuration")]
        public string? MixingDuration { get; set; }

        /// <summary>
        /// MixingFrequency1/2 and MixingFactor1/2 are independent elements. They pair up only by
        /// name, and this class does not relate them.
        /// </summary>
        [XmlElement("MixingFrequency1")]
        public string? MixingFrequency1 { get; set; }

        [XmlElement("MixingFrequency2")]
        public string? MixingFrequency2 { get; set; }

        [XmlElement("MixingFactor1")]
        public string? MixingFactor1 { get; set; }

        [XmlElement("MixingFactor2")]
        public string? MixingFactor2 { get; set; }

        /// <summary>
        /// MagMixing and UseDropCatcher are strings, not booleans, and no conversion happens here.
        /// </summary>
        [XmlElement("MagMixing")]
        public string? MagMixing { get; set; }

        [XmlElement("UseDropCatcher")]
        public string? UseDropCatcher { get; set; }

        [XmlElement("LiquidVolume")]
        public string? LiquidVolume { get; set; }

        [XmlElement("ZHeightAboveBottom")]
        public string? ZHeightAboveBottom { get; set; }
    }
}
