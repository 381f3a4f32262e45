/*
 * Maps a Sedimentate element: Type and Class attributes plus version, number, magnetic plate
 * position and sedimentation wait time as child-element text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class Sedimentate
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        [XmlElement("ScriptItemVersion")]
        public string? ScriptItemVersion { get; set; }

        [XmlElement("Number")]
        public string? Number { get; set; }

        [XmlElement("MagneticPlatePosition")]
        public string? MagneticPlatePosition { get; set; }

        /// <summary>
        /// The wait time is stored unparsed, with no unit attached.
        /// </summary>
        [XmlElement("WaitForSedimentationTime")]
        public string? WaitForSedimentationTime { get; set; }
    }
}
