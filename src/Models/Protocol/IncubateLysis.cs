/*
 * Maps an IncubateLysis element for XmlSerializer: Type and Class come from attributes and the
 * incubation settings from same-named child elements.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class IncubateLysis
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
        /// Every setting here, Temperature and TimeOut included, stays a raw string. Nothing
        /// parses, converts or range-checks it, and an absent element leaves null.
        /// </summary>
        [XmlElement("Duration")]
        public string? Duration { get; set; }

        [XmlElement("ShakingSpeed")]
        public string? ShakingSpeed { get; set; }

        [XmlElement("Temperature")]
        public string? Temperature { get; set; }

        [XmlElement("MaxDeviation")]
        public string? MaxDeviation { get; set; }

        [XmlElement("WaitForTemperature")]
        public string? WaitForTemperature { get; set; }

        [XmlElement("TimeOut")]
        public string? TimeOut { get; set; }

        /// <summary>
        /// The XmlElement strings fix the XML names, so renaming a property keeps files readable,
        /// but changing an attribute string makes older files deserialize that value as null.
        /// </summary>
        [XmlElement("DownBefore")]
        public string? DownBefore { get; set; }

        [XmlElement("UpAfter")]
        public string? UpAfter { get; set; }
    }
}
