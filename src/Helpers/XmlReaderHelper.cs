/*
 * Deserializes an XML file into an instance of the requested class with XmlSerializer. The file is
 * read sequentially through a 64 KB buffer, and comments, whitespace and DTD declarations are
 * skipped.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace WorkListTool.Helpers;

public static class XmlReaderHelper
{
    public static T? Read<T>(string path) where T : class
    {
        using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 65536, FileOptions.SequentialScan);
        var settings = new XmlReaderSettings
        {
            IgnoreComments = true,
            IgnoreWhitespace = true,
            DtdProcessing = DtdProcessing.Ignore
        };

        using var reader = XmlReader.Create(stream, settings);
        var serializer = new XmlSerializer(typeof(T));
        // The `as T` cast yields null when the root object is not a T.
        return serializer.Deserialize(reader) as T;
    }
}
