using System.Xml.Serialization;

namespace WorkListTool.Models.AssayControlSet;

/// <summary>
/// The internal control of an assay control set; its Name is what the IC name pickers offer.
/// </summary>
public class InternalControl
{
    [XmlElement("Name")] public string Name { get; set; }
}

/// <summary>
/// Nested elements of an assay control set that nothing reads; they are mapped so the file loads.
/// </summary>
public class HistoryItem
{
}

public class BatchParamList
{
}
