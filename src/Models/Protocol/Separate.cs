/*
 * Maps a Separate element with Type and Class attributes and its version, number, liquid volume,
 * separation count, wait and SampleBoundsToBead text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class Separate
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
        /// All four separation settings are strings. Counts and volumes are neither parsed nor
        /// range-checked here, and absent elements give null.
        /// </summary>
        [XmlElement("LiquidVolume")]
        public string? LiquidVolume { get; set; }

        [XmlElement("SeparationCounts")]
        public string? SeparationCounts { get; set; }

        [XmlElement("SeparationWait")]
        public string? SeparationWait { get; set; }

        [XmlElement("SampleBoundsToBead")]
        public string? SampleBoundsToBead { get; set; }
    }
}
