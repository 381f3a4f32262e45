namespace WorkListTool.Models.Protocol
{
    /// <summary>
    /// Nested mixing elements of a protocol that nothing reads; they are mapped so the file loads.
    /// </summary>
    public class Mix
    {
    }

    public class PreMixData
    {
    }

    public class PostMixData
    {
    }
}
