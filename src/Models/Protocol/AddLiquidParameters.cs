/*
 * Maps add-liquid settings as two string flags plus the Type and Class attributes, with no
 * conversion to bool.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class AddLiquidParameters
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("EluateBufferTransferred")]
        public string EluateBufferTransferred { get; set; }
        [XmlElement("UseImmersionDepthVolume")]
        public string UseImmersionDepthVolume { get; set; }
    }
}
