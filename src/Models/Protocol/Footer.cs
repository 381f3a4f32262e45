/*
 * Maps a Footer element with Type and Class attributes, a FooterVersion text element and one
 * nested BioScriptModification object.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class Footer
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("FooterVersion")]
        public string? FooterVersion { get; set; }

        [XmlElement("BioScriptModification")]
        public BioScriptModification? BioScriptModification { get; set; }
    }
}
