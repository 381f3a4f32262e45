/*
 * Maps one mix step: a nested Mix object, non-centric X/Y offsets and an inter-mix volume, all
 * kept as strings.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MixStep
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Mix")]
        public Mix Mix { get; set; }
        [XmlElement("NonCentricDx")]
        public string NonCentricDx { get; set; }
        [XmlElement("NonCentricDy")]
        public string NonCentricDy { get; set; }
        [XmlElement("InterMixVolume")]
        public string InterMixVolume { get; set; }
    }
}
