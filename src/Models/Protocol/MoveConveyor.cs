/*
 * Maps a MoveConveyor element with Type and Class attributes and its version, number, shift count
 * and direction child elements.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class MoveConveyor
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        /// <summary>
        /// NumberOfShifts stays a string, so zero, negative or non-numeric text passes through
        /// unchecked.
        /// </summary>
        [XmlElement("NumberOfShifts")]
        public string? NumberOfShifts { get; set; }

        [XmlElement("Direction")]
        public string? Direction { get; set; }
    }
}
