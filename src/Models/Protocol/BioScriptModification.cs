/*
 * Maps a BioScriptModification element: two attributes and four text child elements, each null
 * when absent from the XML.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class BioScriptModification
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ModificationVersion")]
        public string? ModificationVersion { get; set; }

        [XmlElement("Author")]
        public string? Author { get; set; }

        [XmlElement("Comment")]
        public string? Comment { get; set; }

        /// <summary>
        /// ModificationDate is kept as the raw string from the XML and is not parsed into a date.
        /// </summary>
        [XmlElement("ModificationDate")]
        public string? ModificationDate { get; set; }
    }
}
