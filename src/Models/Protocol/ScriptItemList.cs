/*
 * Maps a ScriptItemList element for XmlSerializer, sorting its step children by element name. Each
 * repeatable step type becomes a List property, and the rest are single properties. Because each
 * element name goes to its own member, steps of different kinds that are interleaved in the XML
 * end up in separate lists. The object keeps the order within one kind but not across kinds, and
 * serializing it back writes each kind as one contiguous group.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ScriptItemList
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }

        [XmlAttribute("Class")]
        public string? Class { get; set; }

        /// <summary>
        /// List members use XmlElement without a wrapper, so the repeated step elements sit
        /// directly under ScriptItemList rather than inside a containing element.
        /// </summary>
        [XmlElement("BioFBBegin")]
        public List<BioFBBegin>? BioFBBegin { get; set; }

        [XmlElement("MoveCartridge")]
        public List<MoveCartridge>? MoveCartridge { get; set; }

        [XmlElement("MoveConveyor")]
        public List<MoveConveyor>? MoveConveyor { get; set; }

        /// <summary>
        /// LoadRodcover, SetEluateTemperature, TransferEluate, UnloadRodcover and AirDry are single
        /// objects rather than lists, and an absent element leaves the member null.
        /// </summary>
        [XmlElement("LoadRodcover")]
        public LoadRodcover? LoadRodcover { get; set; }

        [XmlElement("PipetMix")]
        public List<PipetMix>? PipetMix { get; set; }

        [XmlElement("AddLiquid")]
        public List<AddLiquid>? AddLiquid { get; set; }

        [XmlElement("AddIC")]
        public List<AddIC>? AddIC { get; set; }

        [XmlElement("TransferSample")]
        public List<TransferSample>? TransferSample { get; set; }

        [XmlElement("SetEluateTemperature")]
        public SetEluateTemperature? SetEluateTemperature { get; set; }

        [XmlElement("ParallelExecutionBegin")]
        public List<ParallelExecutionBegin>? ParallelExecutionBegin { get; set; }

        [XmlElement("MixExtractor")]
        public List<MixExtractor>? MixExtractor { get; set; }

        [XmlElement("Separate")]
        public List<Separate>? Separate { get; set; }

        [XmlElement("ParallelExecutionSeparator")]
        public List<ParallelExecutionSeparator>? ParallelExecutionSeparator { get; set; }

        [XmlElement("ParallelExecutionEnd")]
        public List<ParallelExecutionEnd>? ParallelExecutionEnd { get; set; }

        [XmlElement("Sedimentate")]
        public List<Sedimentate>? Sedimentate { get; set; }

        [XmlElement("TransferEluate")]
        public TransferEluate? TransferEluate { get; set; }

        [XmlElement("UnloadRodcover")]
        public UnloadRodcover? UnloadRodcover { get; set; }

        [XmlElement("LiquidToWaste")]
        public List<LiquidToWaste>? LiquidToWaste { get; set; }

        [XmlElement("SetLysisTemperature")]
        public List<SetLysisTemperature>? SetLysisTemperature { get; set; }

        [XmlElement("SetLysisPosition")]
        public List<SetLysisPosition>? SetLysisPosition { get; set; }

        [XmlElement("IncubateLysis")]
        public List<IncubateLysis>? IncubateLysis { get; set; }

        [XmlElement("AirDry")]
        public AirDry? AirDry { get; set; }

        [XmlElement("WaitForTimer")]
        public List<WaitForTimer>? WaitForTimer { get; set; }

        [XmlElement("IncubateExtractor")]
        public List<IncubateExtractor>? IncubateExtractor { get; set; }
    }
}
