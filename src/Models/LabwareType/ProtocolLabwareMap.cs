/*
 * Root of a protocol-to-labware map document. It reuses Header and Footer around a sequence of map
 * entries that XmlSerializer collects into a list.
 */
using WorkListTool.Models.Protocol;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    [XmlRoot(ElementName = "ProtocolLabwareMap")]
    public class ProtocolLabwareMap
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Header")]
        public Header Header { get; set; }
        /// <summary>
        /// Entries repeat as direct children with no wrapper element and are appended in document
        /// order.
        /// </summary>
        [XmlElement("ProtocolLabwareMapEntry")]
        public List<ProtocolLabwareMapEntry> ProtocolLabwareMapEntry { get; set; }
        [XmlElement("Footer")]
        public Footer Footer { get; set; }
    }
}
