/*
 * Maps a MoveCartridge element: Type and Class attributes plus version, number, cartridge type,
 * source and destination as plain text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MoveCartridge
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("CartridgeType")]
        public string? CartridgeType { get; set; }

        /// <summary>
        /// Source and Destination are free text. Nothing here checks them against each other or
        /// against any set of positions.
        /// </summary>
        [XmlElement("Source")]
        public string? Source { get; set; }

        [XmlElement("Destination")]
        public string? Destination { get; set; }
    }
}
