/*
 * Holds header metadata as a nested element with no XmlRoot, so it is read wherever a Header child
 * appears. Every field stays text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    public class Header
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Author")]
        public string Author { get; set; }
        [XmlElement("LastModified")]
        public string LastModified { get; set; }
        /// <summary>
        /// Stored as a string, so a value such as "true" is never converted to bool here and has to
        /// be parsed before use.
        /// </summary>
        [XmlElement("Editable")]
        public string Editable { get; set; }
        [XmlElement("ReleaseState")]
        public string ReleaseState { get; set; }
        [XmlElement("Abstract")]
        public string Abstract { get; set; }
    }
}
