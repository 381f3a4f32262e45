/*
 * Maps an ICTubeList element whose repeated ICTube children, written without a wrapper element,
 * fill the ICTube list.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ICTubeList
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ICTube")]
        public List<ICTube>? ICTube { get; set; }
    }
}
