// Stand-in for the Windows host: what WinUI and MAUI's Windows layer do for WorkListTool. It supplies
// the dispatcher, preferences, app data folder and app info, gives the application and its window a
// handler with a MauiContext over the app's services, and plays the shell renderer's part: the
// current ShellContent's page is created and shown whenever the shell's current item changes.
using System.Reflection;
using Microsoft.Maui.Handlers;
using WorkListTool;

namespace WinUIHost;

public static class WindowsHost
{
    public static int Main()
    {
        Console.WriteLine(Start().CurrentState.Location);
        return 0;
    }

    /// <summary>Starts the app as src/WinUI/App.xaml.cs does and returns its shell once it has navigated.</summary>
    public static Shell Start()
    {
        DispatcherProvider.SetCurrent(new HostDispatcherProvider());
        var appData = Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WorkListTool")).FullName;
        SetInternal(typeof(FileSystem), "SetCurrent", new HostFileSystem(appData));
        SetInternal(typeof(Preferences), "SetDefault", new HostPreferences(Path.Combine(appData, "preferences.json")));
        SetInternal(typeof(AppInfo), "SetCurrent", new HostAppInfo(typeof(MauiProgram).Assembly.GetName()));

        var mauiApp = MauiProgram.CreateMauiApp();
        var context = new MauiContext(mauiApp.Services);
        var app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        app.Handler = new HostHandler(context);

        // The window gets its handler, and the shell its renderer, as they join the application,
        // before the window appears and the shell navigates.
        app.DescendantAdded += (_, e) =>
        {
            if (e.Element is Window added)
                added.Handler = new HostHandler(context);
            if (e.Element is Shell shell)
                ShowPages(shell);
        };
        var window = (Window)((IApplication)app).CreateWindow(new ActivationState(context));
        ((IWindow)window).Created();
        ((IWindow)window).Activated();
        return (Shell)window.Page!;
    }

    // MAUI takes these stand-ins only through its internal SetDefault/SetCurrent.
    static void SetInternal(Type type, string method, object implementation) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    /// <summary>The shell renderer's part: shows the current page and sends appearing and disappearing.</summary>
    static void ShowPages(Shell shell)
    {
        Page? shown = null;
        void Show()
        {
            if (shell.CurrentItem?.CurrentItem?.CurrentItem is not { } content)
                return;
            var page = ((IShellContentController)content).GetOrCreateContent();
            if (page == shown)
                return;
            if (shown != null)
                ((IPageController)shown).SendDisappearing();
            shown = page;
            ((IPageController)page).SendAppearing();
        }

        Show();
        shell.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Shell.CurrentItem))
                Show();
        };
    }

    sealed class HostHandler : ElementHandler<IElement, object>
    {
        public HostHandler(IMauiContext context) : base(ElementMapper) => SetMauiContext(context);

        protected override object CreatePlatformElement() => new();
    }
}
