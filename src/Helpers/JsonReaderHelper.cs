/*
 * Deserializes a whole JSON file into T by streaming it through Newtonsoft's reader, with
 * date-like strings read as DateTime and non-integer numbers as double; a missing file or
 * malformed JSON throws to the caller.
 */
using System.IO;
using Newtonsoft.Json;

namespace WorkListTool.Helpers;

public static class JsonReaderHelper
{
    public static T Read<T>(string path) where T : class
    {
        using var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read,
            FileShare.Read, 65536, FileOptions.SequentialScan);

        using var streamReader = new StreamReader(fileStream);
        using var jsonReader = new JsonTextReader(streamReader)
        {
            CloseInput = false,
            DateParseHandling = DateParseHandling.DateTime,
            FloatParseHandling = FloatParseHandling.Double
        };

        var serializer = JsonSerializer.Create();
        return serializer.Deserialize<T>(jsonReader);
    }
}
