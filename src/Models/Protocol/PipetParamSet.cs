/*
 * Maps pipetting source, reagent and liquid group name as plain strings next to the Type and Class
 * attributes.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class PipetParamSet
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Source")]
        public string Source { get; set; }
        [XmlElement("Reagent")]
        public string Reagent { get; set; }
        [XmlElement("LiquidGroupName")]
        public string LiquidGroupName { get; set; }
    }
}
