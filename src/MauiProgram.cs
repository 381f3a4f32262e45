/*
 * Builds the MAUI app by registering the app class, the community toolkit, the fonts and a
 * process-wide unhandled-exception logger. It then fills the dependency container with stores,
 * services and view models, and returns the built app.
 */
using Microsoft.Extensions.DependencyInjection;
using CommunityToolkit.Maui;
using WorkListTool.Views;
using WorkListTool.ViewModels;
using WorkListTool.Logger;
using WorkListTool.Services;
using CommunityToolkit.Maui.Storage;
using WorkListTool.Storages;
using WorkListTool.ViewModels.Popups;


namespace WorkListTool;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .ConfigureFonts(fonts =>
            {
                // Each font file gets an alias that views can use as a font family name.
                fonts.AddFont("Jost-Regular.ttf", "JostRegular");
                fonts.AddFont("Jost-ExtraBold.ttf", "JostExtraBold");
                fonts.AddFont("Jost-Medium.ttf", "JostMedium");
                fonts.AddFont("Jost-SemiBold.ttf", "JostSemiBold");
                fonts.AddFont("Jost-Bold.ttf", "JostBold");
            });

        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            // The cast yields null when the thrown object is not an Exception, so the message and
            // sender are read null-conditionally.
            var ex = e.ExceptionObject as Exception;
            QuickFileLogger.LogError($"Unhandled exception {ex?.Message} from {sender?.GetType().Name}:", ex, "CreateMauiApp");
        };

        // -- Services --

        // Storages
        builder.Services.AddSingleton<WorklistStore>();
        // Singletons give every consumer one shared instance for the app's lifetime, which
        // AppShell's injected storage info relies on.
        builder.Services.AddSingleton<ConfigurationStore>();
        builder.Services.AddSingleton<IStorageInfoService, StorageInfoService>();

        // Loading + filtering
        builder.Services.AddTransient<ILoadDataService, LoadDataService>();
        // Transient registrations create a new instance on each resolution, so no state carries
        // over between uses.
        builder.Services.AddTransient<IWorklistPageService, WorklistPageService>();

        // Worklist editing/creation
        builder.Services.AddSingleton<IWorklistCreationPageService, WorklistCreationPageService>();

        // Folder picker
        builder.Services.AddSingleton(FolderPicker.Default);

        // -- View Models --

        // Config stuff
        builder.Services.AddTransient<CheckConfigViewModel>();
        // As a singleton, this view model keeps its state across navigations, unlike the transient
        // check view model above.
        builder.Services.AddSingleton<ConfigViewModel>();

        // Main worklist stuff
        builder.Services.AddSingleton<WorklistsViewModel>();
        builder.Services.AddTransient<WorklistCreationViewModel>();

        // General
        builder.Services.AddSingleton<NotificationViewModel>();
        builder.Services.AddSingleton<INotificationService, NotificationService>();

        // Registrations must come before this call, because the container is fixed once built.
        return builder.Build();
    }
}
