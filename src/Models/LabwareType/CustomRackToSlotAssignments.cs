/*
 * Maps a CustomRackToSlotAssignments XML root element through XmlSerializer. It keeps the Type and
 * Class attributes and the rack type id as raw strings next to a nested slot list.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    [XmlRoot(ElementName = "CustomRackToSlotAssignments")]
    public class CustomRackToSlotAssignments
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("RackTypeId")]
        public string RackTypeId { get; set; }
        [XmlElement("AssignedSlotsList")]
        public AssignedSlotsList AssignedSlotsList { get; set; }
    }
}
