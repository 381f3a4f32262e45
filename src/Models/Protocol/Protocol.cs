/*
 * Maps an XML document whose root element is BioScript onto typed classes for XmlSerializer. Each
 * section class carries the same Type and Class attributes, and most also carry a version element
 * and one or more child elements or repeated item lists. Every scalar value is kept as a string,
 * including flags such as "1" and numeric volumes, so readers of these objects compare or parse
 * text themselves. A section missing from the XML leaves its property null, which the worklist
 * creation service checks before it reads Header, ScriptItemList and EluateItemList.
 */
namespace WorkListTool.Models.Protocol
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot sets the expected root name to BioScript instead of the class name, so the
    /// serializer reads files rooted at BioScript and fails on any other root element.
    /// </summary>
    [XmlRoot(ElementName = "BioScript")]
    public class Protocol
    {
        /// <summary>
        /// Type and Class are XML attributes on the element, not child elements, and the same pair
        /// repeats on each section class below.
        /// </summary>
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        /// <summary>
        /// This ScriptVersion and the one inside Header come from different elements, and nothing
        /// keeps the two in step.
        /// </summary>
        [XmlElement("ScriptVersion")]
        public string ScriptVersion { get; set; }
        /// <summary>
        /// The services select protocols by Header.ScriptName, so a protocol without a Header is
        /// never listed or found by name.
        /// </summary>
        [XmlElement("Header")]
        public Header Header { get; set; }
        [XmlElement("MITAVIKPackList")]
        public MITAVIKPackList MITAVIKPackList { get; set; }
        [XmlElement("ICItemList")]
        public ICItemList ICItemList { get; set; }
        [XmlElement("LiquidGroupList")]
        public LiquidGroupList LiquidGroupList { get; set; }
        [XmlElement("EluateItemList")]
        public EluateItemList EluateItemList { get; set; }
        /// <summary>
        /// The services check ScriptItemList.AddIC to decide whether the selected internal control
        /// name must match an assay control set.
        /// </summary>
        [XmlElement("ScriptItemList")]
        public ScriptItemList ScriptItemList { get; set; }
        [XmlElement("LoadingInformation")]
        public LoadingInformation LoadingInformation { get; set; }
        [XmlElement("Footer")]
        public Footer Footer { get; set; }
    }

    public class Header
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("HeaderVersion")]
        public string HeaderVersion { get; set; }
        [XmlElement("ScriptName")]
        public string ScriptName { get; set; }
        [XmlElement("ProtocolCategory")]
        public string ProtocolCategory { get; set; }
        [XmlElement("ScriptVersion")]
        public string ScriptVersion { get; set; }
        [XmlElement("Author")]
        public string Author { get; set; }
        [XmlElement("OwnerRole")]
        public OwnerRole OwnerRole { get; set; }
        [XmlElement("LastModified")]
        public string LastModified { get; set; }
        [XmlElement("EditAble")]
        public string EditAble { get; set; }
        [XmlElement("ReleaseState")]
        public ReleaseState ReleaseState { get; set; }
        [XmlElement("IvD")]
        public string IvD { get; set; }
        [XmlElement("Abstract")]
        public string Abstract { get; set; }
        [XmlElement("Application")]
        public string Application { get; set; }
        [XmlElement("Comment")]
        public string Comment { get; set; }
    }

    public class MITAVIKPackList
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("MITAVIKPackListVersion")]
        public string MITAVIKPackListVersion { get; set; }
        /// <summary>
        /// XmlElement on a List maps each repeated MITAVIKPack element directly under this element
        /// to one list item, with no wrapper element around the items.
        /// </summary>
        [XmlElement("MITAVIKPack")]
        public List<MITAVIKPack> MITAVIKPack { get; set; }
    }

    public class ICItemList
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("ICTubeList")]
        public ICTubeList ICTubeList { get; set; }
        /// <summary>
        /// Both volumes stay as raw strings, and no unit or number parsing happens in this model.
        /// </summary>
        [XmlElement("CarrierRNAVolumePerSample")]
        public string CarrierRNAVolumePerSample { get; set; }
        [XmlElement("AdditionalDispenseVolumePerTube")]
        public string AdditionalDispenseVolumePerTube { get; set; }
    }

    public class LiquidGroupList
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("LiquidGroupListVersion")]
        public string LiquidGroupListVersion { get; set; }
        /// <summary>
        /// LiquidGroup elements repeat directly under LiquidGroupList, with no wrapper element, in
        /// the same way as the other item lists.
        /// </summary>
        [XmlElement("LiquidGroup")]
        public List<LiquidGroup> LiquidGroup { get; set; }
    }

    public class EluateItemList
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("EluateItemListVersion")]
        public string EluateItemListVersion { get; set; }
        /// <summary>
        /// A value of exactly "1" makes the elution volume lookup read each item's MinElutionVol
        /// instead of its EluateVolume.
        /// </summary>
        [XmlElement("DisplayEluateVolumeOnScreen")]
        public string DisplayEluateVolumeOnScreen { get; set; }
        [XmlElement("DisplayEluateVolumeInResultFile")]
        public string DisplayEluateVolumeInResultFile { get; set; }
        [XmlElement("DisplayBufferVolumeInResultFile")]
        public string DisplayBufferVolumeInResultFile { get; set; }
        /// <summary>
        /// These items supply the elution volume choices whenever an assay control set allows its
        /// own eluate volume to be overwritten.
        /// </summary>
        [XmlElement("EluateItem")]
        public List<EluateItem> EluateItem { get; set; }
    }
}
