/*
 * Maps a LiquidGroup element with Type and Class attributes, version and name text, and repeated
 * LiquidClass children.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class LiquidGroup
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("LiquidGroupVersion")]
        public string? LiquidGroupVersion { get; set; }

        [XmlElement("LiquidGroupName")]
        public string? LiquidGroupName { get; set; }

        /// <summary>
        /// LiquidClass children sit directly under LiquidGroup, not under a wrapper element.
        /// </summary>
        [XmlElement("LiquidClass")]
        public List<LiquidClass>? LiquidClass { get; set; }
    }
}
