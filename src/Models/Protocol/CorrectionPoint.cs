/*
 * Maps one volume correction point: a target volume and the corrected volume that goes with it,
 * kept as text.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class CorrectionPoint
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("CorrectionPointVersion")]
        public string CorrectionPointVersion { get; set; }
        [XmlElement("Idd")]
        public string Idd { get; set; }
        /// <summary>
        /// Target and corrected values form one pair per element. Interpolation, if any, is left to
        /// the code that reads the list.
        /// </summary>
        [XmlElement("TargetVolume")]
        public string TargetVolume { get; set; }
        [XmlElement("CorrectedVolume")]
        public string CorrectedVolume { get; set; }
    }
}
