/*
 * Six sort orders, built from three keys that each have a descending variant.
 */
namespace WorkListTool.Enums;

public enum WorklistSortMode
{
    Name,
    NameDescending,
    Count,
    CountDescending,
    Date,
    DateDescending
}
