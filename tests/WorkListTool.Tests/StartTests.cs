/*
 * Runs the real start command's Main and reads the route it prints to tell which page the app
 * opened. It does this first with no saved folders, then after saving them on the configuration
 * page, and then with the worklists folder gone. A second test checks the start log and the
 * removal of old logs.
 */
using WinUIHost;
using WorkListTool.ViewModels;
using WorkListTool.Views;

namespace WorkListTool.Tests;

public class StartTests
{
    /// <summary>Runs the start command's Main as the user does, and gives what it printed.</summary>
    static string RunMain()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is redirected and restored in finally, so a failed assert does not leave
        // later tests writing into this buffer.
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
        // Starting without a lab saves empty folder paths, which fail the start checks.
        TestApp.Start();

        Assert.Equal("//CheckConfigPage", RunMain());
        Assert.Contains("Worklists         - exist: False, accessible: False, path: ", File.ReadAllText(TestApp.LogFile));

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
        Assert.Contains($"Worklists         - exist: True, accessible: True, path: {lab.Worklists}", File.ReadAllText(TestApp.LogFile));

        // Removing one saved folder is enough to send the next start back to the check page.
        Directory.Delete(lab.Worklists, recursive: true);
        Assert.Equal("//CheckConfigPage", RunMain());
    }

    [Fact]
    public async Task Log_goes_into_todays_file_in_the_app_data_folder_and_log_files_older_than_seven_days_go()
    {
        TestApp.Start();

        Assert.Contains("is starting", File.ReadAllText(TestApp.LogFile));
        // The 8-day-old log is removed after start, so the test waits for it, while the 6-day-old
        // one stays.
        await TestApp.Until(() => !File.Exists(TestApp.OldLog));
        Assert.True(File.Exists(TestApp.RecentLog));
    }
}
