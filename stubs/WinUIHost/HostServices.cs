// Stand-ins for what MAUI's Windows layer supplies and plain net10.0 lacks: a dispatcher, preferences
// kept in a file in the app data folder, the app data folder itself and the app's name and version.
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace WinUIHost;

/// <summary>Runs dispatched work at once on the calling thread; there is no UI thread to post to.</summary>
sealed class HostDispatcherProvider : IDispatcherProvider, IDispatcher
{
    public IDispatcher GetForCurrentThread() => this;

    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => action());
        return true;
    }

    public IDispatcherTimer CreateTimer() => new HostTimer();

    sealed class HostTimer : IDispatcherTimer
    {
        Timer? _timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler? Tick;

        public void Start()
        {
            Stop();
            _timer = new Timer(_ =>
            {
                if (!IsRepeating)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }, null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}

/// <summary>Preferences kept as text in a JSON file, so they survive a restart.</summary>
sealed class HostPreferences(string path) : IPreferences
{
    readonly Dictionary<string, string> _values = File.Exists(path)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? []
        : [];

    static string Key(string key, string? sharedName) => $"{sharedName}/{key}";

    public bool ContainsKey(string key, string? sharedName = null) => _values.ContainsKey(Key(key, sharedName));

    public void Remove(string key, string? sharedName = null)
    {
        _values.Remove(Key(key, sharedName));
        Save();
    }

    public void Clear(string? sharedName = null)
    {
        foreach (var key in _values.Keys.Where(k => k.StartsWith($"{sharedName}/")).ToList())
            _values.Remove(key);
        Save();
    }

    public void Set<T>(string key, T value, string? sharedName = null)
    {
        _values[Key(key, sharedName)] = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        Save();
    }

    public T Get<T>(string key, T defaultValue, string? sharedName = null) =>
        _values.TryGetValue(Key(key, sharedName), out var text)
            ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
            : defaultValue;

    void Save() => File.WriteAllText(path, JsonSerializer.Serialize(_values));
}

/// <summary>The app data folder and the app's own files beside its assembly.</summary>
sealed class HostFileSystem(string appDataDirectory) : IFileSystem
{
    public string AppDataDirectory => appDataDirectory;

    public string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "WorkListTool")).FullName;

    public Task<Stream> OpenAppPackageFileAsync(string filename) =>
        Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

    public Task<bool> AppPackageFileExistsAsync(string filename) =>
        Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
}

/// <summary>The app's name and version, read from its assembly.</summary>
sealed class HostAppInfo(AssemblyName assembly) : IAppInfo
{
    public string PackageName => assembly.Name!;
    public string Name => assembly.Name!;
    public Version Version => assembly.Version!;
    public string VersionString => Version.ToString();
    public string BuildString => Version.Build.ToString(CultureInfo.InvariantCulture);
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;

    public void ShowSettingsUI()
    {
    }
}
