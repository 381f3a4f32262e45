/*
 * Maps a LoadingInformation element: Type and Class attributes around one nested
 * RequiredContainerList element, which is null if that element is missing.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class LoadingInformation
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("RequiredContainerList")]
        public RequiredContainerList? RequiredContainerList { get; set; }
    }
}
