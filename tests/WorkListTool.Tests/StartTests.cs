using System.Diagnostics;
using WinUIHost;
using WorkListTool.ViewModels;
using WorkListTool.Views;

namespace WorkListTool.Tests;

public class StartTests
{
    static string LogFile(string appData) => Path.Combine(appData, $"mitavik_log_{DateTime.Now:dd_MM_yy}.txt");

    /// <summary>Runs the start command's Main as the user does, and gives what it printed.</summary>
    static string RunMain()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, WindowsHost.Main());
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Trim();
    }

    [Fact]
    public async Task Start_opens_the_check_page_until_saved_folders_exist_then_the_loaded_worklists()
    {
        var lab = new Lab();
        TestApp.Start();

        Assert.Equal("//CheckConfigPage", RunMain());
        Assert.Contains("Worklists         - exist: False, accessible: False, path: ", File.ReadAllText(LogFile(TestApp.AppData)));

        var shell = Shell.Current;
        shell.ViewModel<CheckConfigViewModel>().GoToConfigPageCommand.Execute(null);
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
        var config = shell.ViewModel<ConfigViewModel>();
        config.ProtocolsDirPath.Path = lab.Protocols;
        config.AcsDirPath.Path = lab.Acs;
        config.LabwareDirPath.Path = lab.Labware;
        config.WorklistsDirPath.Path = lab.Worklists;
        config.SaveCommand.Execute(null);
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);

        Assert.Equal("//WorklistsPage", RunMain());
        var worklists = Shell.Current.ViewModel<WorklistsViewModel>();
        await TestApp.Until(() => worklists.PagedItems.Count == 2);
        Assert.Contains($"Worklists         - exist: True, accessible: True, path: {lab.Worklists}", File.ReadAllText(LogFile(TestApp.AppData)));

        Directory.Delete(lab.Worklists, recursive: true);
        Assert.Equal("//CheckConfigPage", RunMain());
    }

    [Fact]
    public void Start_command_logs_into_todays_file_and_removes_log_files_older_than_seven_days()
    {
        var home = Directory.CreateTempSubdirectory("home").FullName;
        var appData = Directory.CreateDirectory(Path.Combine(home, "WorkListTool")).FullName;
        var old = Path.Combine(appData, "mitavik_log_01_01_26.txt");
        var recent = Path.Combine(appData, "mitavik_log_02_01_26.txt");
        File.WriteAllText(old, "");
        File.SetCreationTime(old, DateTime.Now.AddDays(-8));
        File.WriteAllText(recent, "");
        File.SetCreationTime(recent, DateTime.Now.AddDays(-6));
        var start = new ProcessStartInfo(Environment.ProcessPath!, ["exec", Path.Combine(AppContext.BaseDirectory, "WinUIHost.dll")])
        {
            RedirectStandardOutput = true
        };
        start.Environment["XDG_DATA_HOME"] = home;

        using var host = Process.Start(start)!;
        Assert.Equal("//CheckConfigPage", host.StandardOutput.ReadToEnd().Trim());
        host.WaitForExit();

        Assert.Equal(0, host.ExitCode);
        Assert.Contains("is starting", File.ReadAllText(LogFile(appData)));
        Assert.False(File.Exists(old));
        Assert.True(File.Exists(recent));
    }
}
