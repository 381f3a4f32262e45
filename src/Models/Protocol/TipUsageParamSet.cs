/*
 * Maps tip usage settings (tip type and pick/keep flags) as unconverted strings plus the Type and
 * Class attributes.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class TipUsageParamSet
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("TipType")]
        public string TipType { get; set; }
        [XmlElement("PickTip")]
        public string PickTip { get; set; }
        [XmlElement("KeepTips")]
        public string KeepTips { get; set; }
    }
}
