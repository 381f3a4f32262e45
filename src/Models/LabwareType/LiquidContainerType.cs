/*
 * Maps a liquid container type element. Most settings stay as raw strings; a few are nested
 * objects for output category, adapter catalog number, volume-at-Z data, tip types and aspiration
 * modes. Absent elements leave properties null, and no value is range-checked or parsed during
 * deserialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    public class LiquidContainerType
    {
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Identification")]
        public string Identification { get; set; }
        [XmlElement("Description")]
        public string Description { get; set; }
        [XmlElement("LabwareCategoryInput")]
        public string LabwareCategoryInput { get; set; }
        /// <summary>
        /// The category input is plain text, but the output is a nested object, so the two are read
        /// differently.
        /// </summary>
        [XmlElement("LabwareCategoryOutput")]
        public LabwareCategoryOutput LabwareCategoryOutput { get; set; }
        [XmlElement("Material")]
        public string Material { get; set; }
        [XmlElement("Supplier")]
        public string Supplier { get; set; }
        [XmlElement("CatalogNumberExample")]
        public string CatalogNumberExample { get; set; }
        [XmlElement("AdditionalInformation")]
        public string AdditionalInformation { get; set; }
        [XmlElement("AdapterCatalogNumber")]
        public AdapterCatalogNumber AdapterCatalogNumber { get; set; }
        [XmlElement("InsertCatalogNumber")]
        public string InsertCatalogNumber { get; set; }
        /// <summary>
        /// Unlike the other scalars, Height is a list without a wrapper element. Each repeated
        /// Height element is appended in document order, so three Height elements give Count 3,
        /// with the first at index 0.
        /// </summary>
        [XmlElement("Height")]
        public List<string> Height { get; set; }
        [XmlElement("LiquidCapacity")]
        public string LiquidCapacity { get; set; }
        [XmlElement("TravelHeight")]
        public string TravelHeight { get; set; }
        [XmlElement("Barcoded")]
        public string Barcoded { get; set; }
        [XmlElement("FixedDispenseHeightZ")]
        public string FixedDispenseHeightZ { get; set; }
        [XmlElement("IdRegionDimensionX")]
        public string IdRegionDimensionX { get; set; }
        [XmlElement("IdRegionDimensionY")]
        public string IdRegionDimensionY { get; set; }
        [XmlElement("IdRegionOffsetX")]
        public string IdRegionOffsetX { get; set; }
        [XmlElement("IdRegionOffsetY")]
        public string IdRegionOffsetY { get; set; }
        [XmlElement("LldStartZ")]
        public string LldStartZ { get; set; }
        [XmlElement("MaxImmersionZ")]
        public string MaxImmersionZ { get; set; }
        [XmlElement("ResidualVolume")]
        public string ResidualVolume { get; set; }
        [XmlElement("MinVolForCLLD")]
        public string MinVolForCLLD { get; set; }
        /// <summary>
        /// The XML name starts with a lowercase c while the property starts with an uppercase C.
        /// XML names are case-sensitive, so the attribute string must stay exactly as written, or
        /// the element is skipped and the property stays null.
        /// </summary>
        [XmlElement("cLLDzShift")]
        public string CLLDzShift { get; set; }
        [XmlElement("NofTipsAccess")]
        public string NofTipsAccess { get; set; }
        [XmlElement("MaxDx")]
        public string MaxDx { get; set; }
        [XmlElement("MaxDy")]
        public string MaxDy { get; set; }
        /// <summary>
        /// Volume-at-Z, tip-type and aspiration-mode data are single nested objects, each mapped
        /// from one child element.
        /// </summary>
        [XmlElement("VolumeAtZ")]
        public VolumeAtZ VolumeAtZ { get; set; }
        [XmlElement("ApplicableTipTypes")]
        public ApplicableTipTypes ApplicableTipTypes { get; set; }
        [XmlElement("AllowedTipTypesForCLLD")]
        public AllowedTipTypesForCLLD AllowedTipTypesForCLLD { get; set; }
        [XmlElement("AspirationModes")]
        public AspirationModes AspirationModes { get; set; }
    }
}
