/*
 * Maps a liquid class element. Tip size, volumes, speeds, accelerations, delays and pressure
 * difference are all kept as raw strings, so no unit or numeric check happens on read. Correction
 * points repeat as direct children and are collected into a list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class LiquidClass
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        /// <summary>
        /// The version is plain text, and nothing here branches on it.
        /// </summary>
        [XmlElement("LiquidClassVersion")]
        public string LiquidClassVersion { get; set; }
        [XmlElement("TipSize")]
        public string TipSize { get; set; }
        [XmlElement("MaxVolume")]
        public string MaxVolume { get; set; }
        [XmlElement("PipettingMode")]
        public string PipettingMode { get; set; }
        [XmlElement("DispenseMode")]
        public string DispenseMode { get; set; }
        [XmlElement("MixSpeed")]
        public string MixSpeed { get; set; }
        /// <summary>
        /// Volumes such as blow-out, airgap and over-aspiration are unvalidated text. A value like
        /// "-5" or "abc" deserializes without error.
        /// </summary>
        [XmlElement("BlowOutVolume")]
        public string BlowOutVolume { get; set; }
        [XmlElement("Airgap")]
        public string Airgap { get; set; }
        [XmlElement("RetractSpeed")]
        public string RetractSpeed { get; set; }
        [XmlElement("OverAspirationVolume")]
        public string OverAspirationVolume { get; set; }
        [XmlElement("ClotRetract")]
        public string ClotRetract { get; set; }
        /// <summary>
        /// Each speed and delay is stored separately for aspiration and dispense, and their units
        /// are not encoded here.
        /// </summary>
        [XmlElement("AspirationSpeed")]
        public string AspirationSpeed { get; set; }
        [XmlElement("PipettingDelayAspiration")]
        public string PipettingDelayAspiration { get; set; }
        [XmlElement("StopBackVolume")]
        public string StopBackVolume { get; set; }
        [XmlElement("StopSpeed")]
        public string StopSpeed { get; set; }
        [XmlElement("DispenseSpeed")]
        public string DispenseSpeed { get; set; }
        [XmlElement("PipettingDelayDispense")]
        public string PipettingDelayDispense { get; set; }
        [XmlElement("XYSpeed")]
        public string XYSpeed { get; set; }
        [XmlElement("XYAcceleration")]
        public string XYAcceleration { get; set; }
        [XmlElement("ZSpeed")]
        public string ZSpeed { get; set; }
        [XmlElement("ZAcceleration")]
        public string ZAcceleration { get; set; }
        [XmlElement("MinPressureDifference")]
        public string MinPressureDifference { get; set; }
        /// <summary>
        /// Each CorrectionPoint child element, with no wrapper, becomes one list entry in document
        /// order. Two such elements give Count 2.
        /// </summary>
        [XmlElement("CorrectionPoint")]
        public List<CorrectionPoint> CorrectionPoint { get; set; }
    }
}
