/*
 * Describes a heterogenous rack element read by XmlSerializer. Every scalar, including dimensions,
 * offsets and flags, is kept as the raw element text. The three trailing properties hold nested
 * list objects for container positions, position groups and liquid container types. A missing
 * element leaves its property null, and an element whose name differs only in case is skipped.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType
{
    public class HeterogenousRackType
    {
        /// <summary>
        /// Type and Class are XML attributes on this element, not child elements; the same pair
        /// appears on every model in these files.
        /// </summary>
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Class")]
        public string Class { get; set; }

        [XmlElement("Identification")]
        public string Identification { get; set; }
        [XmlElement("Description")]
        public string Description { get; set; }
        /// <summary>
        /// No numeric conversion happens here: a value such as "127.76" stays that exact text. A
        /// malformed number deserializes without error and only fails when parsed later.
        /// </summary>
        [XmlElement("DimensionX")]
        public string DimensionX { get; set; }
        [XmlElement("DimensionY")]
        public string DimensionY { get; set; }
        [XmlElement("Height")]
        public string Height { get; set; }
        [XmlElement("RestHeight")]
        public string RestHeight { get; set; }
        [XmlElement("RackTypeIdentificationType")]
        public string RackTypeIdentificationType { get; set; }
        [XmlElement("ShapeIdentRackType")]
        public string ShapeIdentRackType { get; set; }
        /// <summary>
        /// The identification region is four separate string elements, X1/Y1 and X2/Y2. Nothing
        /// checks that they form a valid rectangle.
        /// </summary>
        [XmlElement("IdentRegionX1")]
        public string IdentRegionX1 { get; set; }
        [XmlElement("IdentRegionY1")]
        public string IdentRegionY1 { get; set; }
        [XmlElement("IdentRegionX2")]
        public string IdentRegionX2 { get; set; }
        [XmlElement("IdentRegionY2")]
        public string IdentRegionY2 { get; set; }
        [XmlElement("Transportable")]
        public string Transportable { get; set; }
        [XmlElement("Stackable")]
        public string Stackable { get; set; }
        [XmlElement("CartridgeHandlerPosOffsetX")]
        public string CartridgeHandlerPosOffsetX { get; set; }
        [XmlElement("CartridgeHandlerPosOffsetY")]
        public string CartridgeHandlerPosOffsetY { get; set; }
        [XmlElement("CartridgeHandlerPosOffsetZ")]
        public string CartridgeHandlerPosOffsetZ { get; set; }
        [XmlElement("CartridgeHandlerGripDepth")]
        public string CartridgeHandlerGripDepth { get; set; }
        [XmlElement("StackHeight")]
        public string StackHeight { get; set; }
        [XmlElement("StackHeightOnDiffType")]
        public string StackHeightOnDiffType { get; set; }
        /// <summary>
        /// These three are single nested objects, not XmlElement-tagged lists, so each maps one
        /// child element.
        /// </summary>
        [XmlElement("ContainerPosOnRackTypeList")]
        public ContainerPosOnRackTypeList ContainerPosOnRackTypeList { get; set; }
        [XmlElement("ContainerPosGroupOnRackTypeList")]
        public ContainerPosGroupOnRackTypeList ContainerPosGroupOnRackTypeList { get; set; }
        [XmlElement("LiquidContainerTypeList")]
        public LiquidContainerTypeList LiquidContainerTypeList { get; set; }
    }
}
