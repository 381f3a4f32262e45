/*
 * Maps a WaitForTimer element with Type and Class attributes and version, number, name and
 * wait-time child elements.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class WaitForTimer
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("Name")]
        public string? Name { get; set; }

        /// <summary>
        /// WaitTime is raw text, with no unit or parsing applied.
        /// </summary>
        [XmlElement("WaitTime")]
        public string? WaitTime { get; set; }
    }
}
