/*
 * Drives the check configuration page and the configuration page through a started app, pressing
 * buttons as a user would and asserting on shown elements, view model state and the stored folder
 * settings. Folder picks are scripted by replacing standard input, because each Browse press makes
 * the folder picker read one line, and an empty line counts as a cancelled pick. Each test starts
 * its own app, with or without a lab of configured folders. Navigation is awaited through
 * TestApp.Until rather than assumed to be immediate.
 */
using WorkListTool.Services;
using WorkListTool.ViewModels;
using WorkListTool.Views;
using WorkListTool.Views.Partials;

namespace WorkListTool.Tests;

/// <summary>The check configuration and configuration pages.</summary>
public class ConfigTests
{
    /// <summary>Presses the Browse button of one folder; the picker then reads its answer from standard input.</summary>
    static void Browse(Page page, string folder) =>
        TestApp.Press(page.Find<Button>().Single(b => b.Text == "Browse" && (string)b.CommandParameter == folder));

    [Fact]
    public async Task Check_page_asks_for_set_up_then_shows_each_folders_state_help_and_the_way_to_configuration()
    {
        // With no lab, no folders are configured, so the page shows its not-defined notice and no
        // per-folder list.
        var shell = TestApp.Start();
        var page = (CheckConfigPage)shell.CurrentPage;
        Assert.True(page.FindByName<VisualElement>("ConfigNotDefined").IsShown());
        Assert.False(page.FindByName<VisualElement>("MissingConfigurationFolders").IsShown());

        // A configured lab with two of its four folders deleted: the page must report those two as
        // missing and the other two as accessible.
        var lab = new Lab();
        Directory.Delete(lab.Acs, recursive: true);
        Directory.Delete(lab.Worklists, recursive: true);
        shell = TestApp.Start(lab);
        page = (CheckConfigPage)shell.CurrentPage;
        bool Shown(string text) => page.Find<Label>().Single(l => l.Text == text).IsShown();
        Assert.False(page.FindByName<VisualElement>("ConfigNotDefined").IsShown());
        Assert.True(Shown("Protocols - accessible") && Shown("Labware - accessible"));
        Assert.True(Shown("ACS - missing") && Shown("Worklist - missing"));
        Assert.False(Shown("ACS - accessible") || Shown("Protocols - missing"));

        page.Press("Help");
        Assert.True(page.Find<InfoConfigCheckView>().Single().IsShown());
        // The info view is closed through the view model's hide command rather than through a
        // button text.
        page.Press(shell.ViewModel<CheckConfigViewModel>().HideInfoCommand);
        Assert.False(page.Find<InfoConfigCheckView>().Single().IsShown());

        page.Press("GO TO CONFIGURATION");
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
    }

    [Fact]
    public async Task Configuration_browses_validates_and_saves_the_four_folders_then_opens_the_loaded_worklists()
    {
        var lab = new Lab();
        // A folder named write_test.tmp is created inside this folder. The test relies on this so
        // that the accessibility check cannot write there and reports the folder as not
        // accessible.
        var unwritable = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(unwritable, "write_test.tmp"));
        var shell = TestApp.Start();
        shell.CurrentPage.Press("GO TO CONFIGURATION");
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
        var page = shell.CurrentPage;
        var config = shell.ViewModel<ConfigViewModel>();
        page.Press("Help");
        Assert.True(page.Find<InfoConfigView>().Single().IsShown());
        page.Press(config.HideInfoCommand);
        // Eight answers, one for each Browse press below, taken in order. They are a relative
        // path, then an empty line that cancels, then a failing pick followed by a valid one for
        // each folder whose error is checked, and finally lab.Worklists directly.
        Console.SetIn(new StringReader(string.Join('\n',
            "relative/folder", "", lab.Protocols, "/no/such/folder", lab.Acs, unwritable, lab.Labware, lab.Worklists)));

        Browse(page, "protocols");
        Assert.Equal("This is not directory path.", config.ProtocolsDirPath.Error);
        Assert.False(config.IsSaveButtonEnable);
        // The empty answer cancels the pick, so the rejected relative path stays in the field.
        Browse(page, "protocols");
        Assert.Equal("relative/folder", config.ProtocolsDirPath.Path);
        Browse(page, "protocols");
        Assert.Equal("Directory is valid and accessible.", config.ProtocolsDirPath.Error);
        Browse(page, "acs");
        Assert.Equal("Directory not found. Please select a valid location.", config.AcsDirPath.Error);
        Browse(page, "acs");
        Browse(page, "labwares");
        Assert.Equal("Directory is not accessible.", config.LabwareDirPath.Error);
        Assert.False(config.IsSaveButtonEnable);
        Browse(page, "labwares");
        Browse(page, "worklists");
        Assert.True(config.ProtocolsDirPath.IsValid && config.AcsDirPath.IsValid && config.LabwareDirPath.IsValid && config.WorklistsDirPath.IsValid);

        page.Press("Save");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        // A fresh service reads the saved paths back, showing that Save stored them and did not
        // only keep them in the view model.
        var stored = new StorageInfoService();
        Assert.Equal((lab.Protocols, lab.Acs, lab.Labware, lab.Worklists),
            (stored.ProtocolsDirPath, stored.AcsDirPath, stored.LabwareDirPath, stored.WorklistsDirPath));
        var worklists = shell.ViewModel<WorklistsViewModel>();
        // The lab is expected to hold two worklist files, which appear only after the page has
        // loaded them.
        await TestApp.Until(() => worklists.PagedItems.Count == 2);
        Assert.True(worklists.IsAllConfigDirValid);

        worklists.GoToConfigPageCommand.Execute(null);
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
        // Nothing has changed since the save, so Save stays disabled on returning.
        Assert.False(config.IsSaveButtonEnable);
    }

    [Fact]
    public async Task Leaving_configuration_with_unsaved_changes_asks_first_stay_keeps_them_leave_goes_to_worklists()
    {
        var lab = new Lab();
        var shell = TestApp.Start(lab);
        var worklists = shell.ViewModel<WorklistsViewModel>();
        shell.CurrentPage.Press("Configuration");
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
        // With no changes, Cancel returns to the worklists without asking.
        shell.CurrentPage.Press("Cancel");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);

        shell.CurrentPage.Press("Configuration");
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
        var page = shell.CurrentPage;
        var config = shell.ViewModel<ConfigViewModel>();
        var other = Directory.CreateTempSubdirectory().FullName;
        // A single answer, for the one Browse press that follows.
        Console.SetIn(new StringReader(other));
        Browse(page, "worklists");
        page.Press("Cancel");
        var popup = await shell.Popup();
        Assert.False(config.IsPopupNotDisplayed);

        // STAY closes the popup and keeps both the page and the browsed, unsaved path.
        popup.Press("STAY");
        await TestApp.Until(() => config.IsPopupNotDisplayed);
        Assert.Same(page, shell.CurrentPage);
        Assert.Equal(other, config.WorklistsDirPath.Path);

        page.Press("Cancel");
        (await shell.Popup()).Press("LEAVE");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        // LEAVE discards the change, so the stored worklists folder is still the lab's.
        Assert.Equal(lab.Worklists, new StorageInfoService().WorklistsDirPath);
    }
}
