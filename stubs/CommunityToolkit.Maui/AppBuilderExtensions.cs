// Stand-in for CommunityToolkit.Maui's builder extension: the toolkit stand-in needs no services or
// handlers registered, so the app's builder passes through unchanged.
namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
}
