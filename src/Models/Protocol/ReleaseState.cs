/*
 * Maps an element whose only data is its Type attribute.
 */
using System.Xml.Serialization;

namespace WorkListTool.Models.Protocol
{
    public class ReleaseState
    {
        [XmlAttribute("Type")]
        public string? Type { get; set; }
    }
}
