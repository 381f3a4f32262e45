/*
 * Maps an AssayControlSet XML root element onto an object for XmlSerializer, binding each
 * attribute and child element by its exact name. Scalar values, including EluateVolume and the
 * version fields, stay as strings for callers to interpret, and absent elements leave their
 * properties null.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.AssayControlSet;

[XmlRoot(ElementName = "AssayControlSet")]
public class AssayControlSet
{
    [XmlAttribute("Type")] public string Type { get; set; }

    [XmlAttribute("Class")] public string Class { get; set; }

    [XmlElement("AssayControlSetVersion")] public string AssayControlSetVersion { get; set; }

    [XmlElement("EluateVolume")] public string EluateVolume { get; set; }

    [XmlElement("Category")] public string Category { get; set; }

    [XmlElement("AssayControlSetName")] public string AssayControlSetName { get; set; }

    [XmlElement("ScriptName")] public string ScriptName { get; set; }

    [XmlElement("RequiredScriptVersion")] public string RequiredScriptVersion { get; set; }

    [XmlElement("CanOverWriteEluateVolume")]
    public string CanOverWriteEluateVolume { get; set; }

    [XmlElement("IndependentRunAllowed")] public string IndependentRunAllowed { get; set; }

    [XmlElement("InternalControl")] public InternalControl InternalControl { get; set; }

    [XmlElement("Authentic")] public string Authentic { get; set; }

    [XmlElement("HistoryItem")] public HistoryItem HistoryItem { get; set; }

    [XmlElement("BatchParamList")] public BatchParamList BatchParamList { get; set; }
}

/// <summary>
/// Binds only a Type attribute; any text inside the element isn't captured, because no member is
/// marked to receive it.
/// </summary>
public class InternalControlID
{
    [XmlAttribute("Type")] public string Type { get; set; }
}
