/*
 * Maps a RequiredContainerList element with Type and Class attributes and a single
 * RequiredContainer text value.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class RequiredContainerList
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("RequiredContainer")]
        public string? RequiredContainer { get; set; }
    }
}
