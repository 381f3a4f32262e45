/*
 * Declares the classes that XmlSerializer fills from labware type XML. The main one is a
 * rectangular rack description with nested structure, tip and liquid container parts. The rest are
 * smaller entries: slots, labware map entries, modifications and container positions. Each
 * property binds the attribute or child element whose name matches its attribute argument exactly.
 * Every value is kept as a nullable string, so dimensions, offsets, counts and flags are parsed by
 * whoever reads them. An element or attribute missing from the input leaves its property null, and
 * elements with no matching property are skipped by the serializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WorkListTool.Models.LabwareType;

/// <summary>
/// Has no XmlRoot attribute, so when it is deserialized as the root type the serializer expects an
/// element named RectangularRackType; when nested, it takes the element name its parent's property
/// declares.
/// </summary>
public class RectangularRackType
{
    /// <summary>
    /// Type and Class come from attributes on the element itself, not from child elements; the same
    /// pair recurs on most classes below.
    /// </summary>
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("Identification")] public string? Identification { get; set; }

    [XmlElement("Description")] public string? Description { get; set; }

    [XmlElement("LabwareCategoryInput")] public string? LabwareCategoryInput { get; set; }

    [XmlElement("LabwareCategoryOutput")] public string? LabwareCategoryOutput { get; set; }

    [XmlElement("Material")] public string? Material { get; set; }

    [XmlElement("Supplier")] public string? Supplier { get; set; }

    [XmlElement("CatalogNumberExample")] public string? CatalogNumberExample { get; set; }

    [XmlElement("AdditionalInformation")] public string? AdditionalInformation { get; set; }

    [XmlElement("AdapterCatalogNumber")] public string? AdapterCatalogNumber { get; set; }

    /// <summary>
    /// A nested element deserialized into its own object; when the element is absent the property
    /// stays null, so check it before reading WellsPerSegment or the other segment fields.
    /// </summary>
    [XmlElement("StructureInformation")] public StructureInformation? StructureInformation { get; set; }

    /// <summary>
    /// Geometry values stay as text, and the serializer does no unit or number conversion; a value
    /// such as "127.76" parsed under a culture that uses a decimal comma would not give 127.76, so
    /// parsing needs the invariant culture.
    /// </summary>
    [XmlElement("DimensionX")] public string? DimensionX { get; set; }

    [XmlElement("DimensionY")] public string? DimensionY { get; set; }

    [XmlElement("Height")] public string? Height { get; set; }

    [XmlElement("RestHeight")] public string? RestHeight { get; set; }

    [XmlElement("RackTypeIdentificationType")] public string? RackTypeIdentificationType { get; set; }

    [XmlElement("NonBarcodedAdaptersAllowed")] public string? NonBarcodedAdaptersAllowed { get; set; }

    [XmlElement("ShapeIdentRackType")] public string? ShapeIdentRackType { get; set; }

    [XmlElement("RackTypeBarcode")] public string? RackTypeBarcode { get; set; }

    [XmlElement("WithMirrors")] public string? WithMirrors { get; set; }

    [XmlElement("RackTypeSpecification")] public string? RackTypeSpecification { get; set; }

    /// <summary>
    /// The two corner points of the identification region arrive as four separate strings; a region
    /// is only usable once all four are present and parsed.
    /// </summary>
    [XmlElement("IdentRegionX1")] public string? IdentRegionX1 { get; set; }

    [XmlElement("IdentRegionY1")] public string? IdentRegionY1 { get; set; }

    [XmlElement("IdentRegionX2")] public string? IdentRegionX2 { get; set; }

    [XmlElement("IdentRegionY2")] public string? IdentRegionY2 { get; set; }

    [XmlElement("Transportable")] public string? Transportable { get; set; }

    [XmlElement("TransportModuleCompatible")]
    public string? TransportModuleCompatible { get; set; }

    [XmlElement("Stackable")] public string? Stackable { get; set; }

    [XmlElement("CartridgeHandlerPosOffsetX")]
    public string? CartridgeHandlerPosOffsetX { get; set; }

    [XmlElement("CartridgeHandlerPosOffsetY")]
    public string? CartridgeHandlerPosOffsetY { get; set; }

    [XmlElement("CartridgeHandlerPosOffsetZ")]
    public string? CartridgeHandlerPosOffsetZ { get; set; }

    [XmlElement("CartridgeHandlerGripDepth")]
    public string? CartridgeHandlerGripDepth { get; set; }

    [XmlElement("StackHeight")] public string? StackHeight { get; set; }

    [XmlElement("StackHeightOnDiffType")] public string? StackHeightOnDiffType { get; set; }

    [XmlElement("Pos1OffsetX")] public string? Pos1OffsetX { get; set; }

    [XmlElement("Pos1OffsetY")] public string? Pos1OffsetY { get; set; }

    /// <summary>
    /// Counts arrive as strings; NumberOfRows "8" and NumberOfCols "12" describe 96 positions only
    /// after a caller parses and multiplies them.
    /// </summary>
    [XmlElement("NumberOfRows")] public string? NumberOfRows { get; set; }

    [XmlElement("NumberOfCols")] public string? NumberOfCols { get; set; }

    [XmlElement("RowDistance")] public string? RowDistance { get; set; }

    [XmlElement("ColDistance")] public string? ColDistance { get; set; }

    /// <summary>
    /// Labeling values are kept as written in the XML; nothing here turns them into position names.
    /// </summary>
    [XmlElement("RowLabeling")] public string? RowLabeling { get; set; }

    [XmlElement("ColLabeling")] public string? ColLabeling { get; set; }

    [XmlElement("ContainerBaseHeight")] public string? ContainerBaseHeight { get; set; }

    /// <summary>
    /// Holds the tip container element when the rack carries one; a rack without that element
    /// leaves it null.
    /// </summary>
    [XmlElement("TipContainerType")] public TipContainerType? TipContainerType { get; set; }

    [XmlElement("LiquidContainerType")] public LiquidContainerType? LiquidContainerType { get; set; }
}

/// <summary>
/// Groups one ProtocolCategory with the labware entries that belong to it.
/// </summary>
public class ProtocolLabwareMapEntry
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("ProtocolCategory")] public string? ProtocolCategory { get; set; }

    /// <summary>
    /// XmlElement on a list flattens it: repeated LabwareEntry children sit directly under this
    /// element with no wrapper, and each one becomes one list item in document order.
    /// </summary>
    [XmlElement("LabwareEntry")] public List<LabwareEntry>? LabwareEntry { get; set; }
}

/// <summary>
/// One slot address with its vertical offset; both stay strings.
/// </summary>
public class AssignedSlot
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("SlotAddr")] public string? SlotAddr { get; set; }

    [XmlElement("OffsetZ")] public string? OffsetZ { get; set; }
}

/// <summary>
/// Binds only a Type attribute; the element's text isn't captured, because no member is marked to
/// receive it.
/// </summary>
public class LabwareCategoryOutput
{
    [XmlAttribute("Type")] public string? Type { get; set; }
}

/// <summary>
/// Same shape as above: a Type attribute only, with no member for the element's text.
/// </summary>
public class AdapterCatalogNumber
{
    [XmlAttribute("Type")] public string? Type { get; set; }
}

/// <summary>
/// Describes how a rack is split into segments; the counts and orientation are plain strings.
/// </summary>
public class StructureInformation
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("class")] public string? Class { get; set; }

    [XmlElement("Segmented")] public string? Segmented { get; set; }

    [XmlElement("WellsPerSegment")] public string? WellsPerSegment { get; set; }

    [XmlElement("SegmentOrientation")] public string? SegmentOrientation { get; set; }

    [XmlElement("SegmentName")] public string? SegmentName { get; set; }

    [XmlElement("AdapterName")] public string? AdapterName { get; set; }
}

/// <summary>
/// Tip container geometry and capacity values; each one stays null when its element is missing.
/// </summary>
public class TipContainerType
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("Identification")] public string? Identification { get; set; }

    [XmlElement("Description")] public string? Description { get; set; }

    [XmlElement("Height")] public string? Height { get; set; }

    [XmlElement("LiquidCapacity")] public string? LiquidCapacity { get; set; }

    [XmlElement("TravelHeight")] public string? TravelHeight { get; set; }

    [XmlElement("AdapterOffset")] public string? AdapterOffset { get; set; }

    [XmlElement("FilterTip")] public string? FilterTip { get; set; }

    [XmlElement("MaxLiquidCapacity")] public string? MaxLiquidCapacity { get; set; }

    [XmlElement("PickDepth")] public string? PickDepth { get; set; }
}

/// <summary>
/// Version, author and comment for one change record; ModificationDate stays a string, so it isn't
/// parsed as a date.
/// </summary>
public class Modification
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("ModificationVersion")] public string? ModificationVersion { get; set; }

    [XmlElement("Author")] public string? Author { get; set; }

    [XmlElement("Comment")] public string? Comment { get; set; }

    [XmlElement("ModificationDate")] public string? ModificationDate { get; set; }
}

/// <summary>
/// One labware id with its input, internal control and output recommendations, each paired with a
/// colour string, plus a minimum volume.
/// </summary>
public class LabwareEntry
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("LabwareId")] public string? LabwareId { get; set; }

    [XmlElement("InputRecommendation")] public string? InputRecommendation { get; set; }

    [XmlElement("InputRecommendationColor")] public string? InputRecommendationColor { get; set; }

    [XmlElement("InternalControlRecommendation")]
    public string? InternalControlRecommendation { get; set; }

    [XmlElement("InternalControlRecommendationColor")]
    public string? InternalControlRecommendationColor { get; set; }

    [XmlElement("OutputRecommendation")] public string? OutputRecommendation { get; set; }

    [XmlElement("OutputRecommendationColor")]
    public string? OutputRecommendationColor { get; set; }

    [XmlElement("MinVolume")] public string? MinVolume { get; set; }
}

/// <summary>
/// Refers to a container type by id and carries its X and Y displacement offsets.
/// </summary>
public class AssociatedContainerType
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("ContainerTypeId")] public string? ContainerTypeId { get; set; }

    [XmlElement("DisplacementOffsetX")] public string? DisplacementOffsetX { get; set; }

    [XmlElement("DisplacementOffsetY")] public string? DisplacementOffsetY { get; set; }
}

/// <summary>
/// One container position: a name, X, Y and Z offsets, a container type id and a barcode structure
/// id.
/// </summary>
public class ContainerPosOnRackType
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("BarcodeStructureTypeId")] public string? BarcodeStructureTypeId { get; set; }

    [XmlElement("OffsetX")] public string? OffsetX { get; set; }

    [XmlElement("OffsetY")] public string? OffsetY { get; set; }

    [XmlElement("OffsetZ")] public string? OffsetZ { get; set; }

    [XmlElement("PositionName")] public string? PositionName { get; set; }

    [XmlElement("ContainerTypeId")] public string? ContainerTypeId { get; set; }
}

/// <summary>
/// An identification region for a group of positions, given as dimensions and offsets, together
/// with the nested list of those positions.
/// </summary>
public class ContainerPosGroupOnRackType
{
    [XmlAttribute("Type")] public string? Type { get; set; }

    [XmlAttribute("Class")] public string? Class { get; set; }

    [XmlElement("BarcodeStructureTypeId")] public string? BarcodeStructureTypeId { get; set; }

    [XmlElement("IdRegionDimensionX")] public string? IdRegionDimensionX { get; set; }

    [XmlElement("IdRegionDimensionY")] public string? IdRegionDimensionY { get; set; }

    [XmlElement("IdRegionOffsetX")] public string? IdRegionOffsetX { get; set; }

    [XmlElement("IdRegionOffsetY")] public string? IdRegionOffsetY { get; set; }

    [XmlElement("ContainerPosOnRackTypeList")]
    public ContainerPosOnRackTypeList? ContainerPosOnRackTypeList { get; set; }
}
