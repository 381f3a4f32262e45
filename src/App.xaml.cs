/*
 * Sets up the application object that receives the load-data and storage-info services through its
 * constructor. At construction it writes a startup banner to the file log, then one status line
 * for each of four storage directories. It then requests loading of worklists and configuration,
 * and only after that builds the XAML components. The storage-info service is kept in a field so
 * the later CreateWindow call can pass it to the shell, and OnStart logs a second banner once the
 * app has started.
 */
namespace WorkListTool;

public partial class App : Application
{
    /// <summary>
    /// Stored because CreateWindow runs after the constructor and needs the same service instance
    /// for AppShell.
    /// </summary>
    private readonly Services.IStorageInfoService _storageInfo;

    public App(Services.ILoadDataService loadDataService, Services.IStorageInfoService storageInfo)
    {
        _storageInfo = storageInfo;
        
        // The blank lines and banner mark where each launch begins in the shared log file; the
        // second argument tags every entry as coming from the constructor.
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        Logger.QuickFileLogger.LogInfo("=======================================================================================================", ".ctor");
        Logger.QuickFileLogger.LogInfo("=============================== RALSATRA TalriTro Connect Software Suite ========================", ".ctor");
        Logger.QuickFileLogger.LogInfo("========================================================================== is starting.....==", ".ctor");
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        Logger.QuickFileLogger.LogInfo("----- Initial configuration: ", ".ctor");
        // Logging existence, accessibility and path for each directory lets a later load failure
        // be traced to a missing or unreadable folder.
        Logger.QuickFileLogger.LogInfo($"Protocols         - " +
                                       $"exist: {storageInfo.IsProtocolsDirExists}, " +
                                       $"accessible: {storageInfo.IsProtocolsDirAccessible}, " +
                                       $"path: {storageInfo.ProtocolsDirPath}", ".ctor");
        Logger.QuickFileLogger.LogInfo($"Assay Control Set - " +
                                       $"exist: {storageInfo.IsAcsDirExists}, " +
                                       $"accessible: {storageInfo.IsAcsDirAccessible}, " +
                                       $"path: {storageInfo.AcsDirPath}", ".ctor");
        Logger.QuickFileLogger.LogInfo($"Labware           - " +
                                       $"exist: {storageInfo.IsLabwareDirExists}, " +
                                       $"accessible: {storageInfo.IsLabwareDirAccessible}, " +
                                       $"path: {storageInfo.LabwareDirPath}", ".ctor");
        Logger.QuickFileLogger.LogInfo($"Worklists         - " +
                                       $"exist: {storageInfo.IsWorklistsDirExists}, " +
                                       $"accessible: {storageInfo.IsWorklistsDirAccessible}, " +
                                       $"path: {storageInfo.WorklistsDirPath}", ".ctor");
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        Logger.QuickFileLogger.LogInfo("", ".ctor");
        
        // Loading is requested before InitializeComponent, and worklists before configuration;
        // whether these calls return before loading finishes depends on the service.
        loadDataService.StartLoadingWorklists();
        loadDataService.StartLoadingConfig();
        
        InitializeComponent();
    }

    protected override void OnStart()
    {
        base.OnStart();
        Logger.QuickFileLogger.LogInfo("=============== TalriTro Connect Software Suite started. ================", nameof(OnStart));
    }
    
    protected override Window CreateWindow(IActivationState? activationState)
    {
        // The 1152 by 864 minimum stops the window from being resized below that size.
        return new Window(new AppShell(_storageInfo))
        {
            MinimumWidth = 1152,
            MinimumHeight = 864
        };
    }
}
