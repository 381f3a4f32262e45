/*
 * Creates three image sources from bundled file names once, at type initialization, and hands the
 * same instances to every reader of these fields.
 */
using Microsoft.Maui.Controls;

namespace WorkListTool.Helpers;

public static class ResourceImagesHelper
{
    public static readonly ImageSource SortDownImage = ImageSource.FromFile("sort_down.png");
    public static readonly ImageSource SortUpDownImage = ImageSource.FromFile("sort_up_down.png");
    public static readonly ImageSource SortUpImage = ImageSource.FromFile("sort_up.png");
}
