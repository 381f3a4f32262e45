/*
 * Root of a labware type document. XmlSerializer fills the version, the header and footer, and
 * whichever of the four labware-kind children are present. Each absent child is left null.
 */
using WorkListTool.Models.Protocol;
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    [XmlRoot(ElementName = "LabwareType")]
    public class LabwareType
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("LabwareVersion")]
        public string LabwareVersion { get; set; }
        [XmlElement("Header")]
        public Header Header { get; set; }
        /// <summary>
        /// The four kind properties are independent and optional. Nothing here requires exactly one
        /// of them to be set, so each must be null-checked before use.
        /// </summary>
        [XmlElement("TubeInsertType")]
        public TubeInsertType TubeInsertType { get; set; }
        [XmlElement("HeterogenousRackType")]
        public HeterogenousRackType HeterogenousRackType { get; set; }
        [XmlElement("LiquidContainerType")]
        public LiquidContainerType LiquidContainerType { get; set; }
        [XmlElement("RectangularRackType")]
        public RectangularRackType RectangularRackType { get; set; }
        [XmlElement("Footer")]
        public Footer Footer { get; set; }
    }
}
