/*
 * Drives the worklists page through its buttons, rows and popups, starting each test from a fresh
 * lab via TestApp.OpenWorklists. Lab(n) writes Worklist_01 to Worklist_n, each dated one day after
 * the one before and holding n mod 5 plus 1 entries. The expected names, counts and orders below
 * rest on this.
 */
using WorkListTool.Helpers;
using WorkListTool.ViewModels;
using WorkListTool.ViewModels.Items;
using WorkListTool.Views;
using WorkListTool.Views.Partials;
using WorkListTool.Views.Popups;

namespace WorkListTool.Tests;

/// <summary>The worklists page: the overview, paging, sorting and deleting, and the header's About popup.</summary>
public class WorklistsTests
{
    [Fact]
    public async Task About_popup_shows_the_app_name_and_version_and_closes()
    {
        var (shell, worklists) = await TestApp.OpenWorklists(new Lab());

        shell.CurrentPage.Press("About the app");
        var popup = await shell.Popup();
        Assert.Equal(["WorkListTool", $"Version {typeof(MauiProgram).Assembly.GetName().Version}"],
            popup.Find<Label>().Select(l => l.Text));
        // While the popup is open the view model reports a popup displayed. Closing it clears the
        // flag and empties the modal stack.
        Assert.False(worklists.IsPopupNotDisplayed);

        popup.Press("CLOSE");
        await TestApp.Until(() => worklists.IsPopupNotDisplayed);
        Assert.Empty(shell.Navigation.ModalStack);
    }

    [Fact]
    public async Task Overview_pages_twenty_worklists_at_a_time_with_counts_and_dates()
    {
        var (shell, worklists) = await TestApp.OpenWorklists(new Lab(45));
        var page = shell.CurrentPage;

        // The list opens newest first. Worklist_45 is dated 45 days after the base date and has 45
        // mod 5 + 1 = 1 entry.
        Assert.Equal(("1 - 20 of 45 worklists", "1 of 3 pages", 20), (worklists.WorklistInfo, worklists.PageInfo, worklists.PagedItems.Count));
        Assert.Equal(("Worklist_45.json", 1, new DateTime(2026, 2, 15)),
            (worklists.PagedItems[0].FileName, worklists.PagedItems[0].EntriesCount, worklists.PagedItems[0].GeneratedDate));
        Assert.False(worklists.CanGoPrevious);
        page.Press(worklists.NextPageCommand);
        page.Press(worklists.NextPageCommand);
        // Two presses reach page 3, which holds only items 41 to 45, so there is no next page.
        Assert.Equal(("41 - 45 of 45 worklists", "3 of 3 pages"), (worklists.WorklistInfo, worklists.PageInfo));
        Assert.False(worklists.CanGoNext);
        page.Press(worklists.PrevPageCommand);
        Assert.Equal("21 - 40 of 45 worklists", worklists.WorklistInfo);
        Assert.True(page.FindByName<VisualElement>("DisplayingWorklists").IsShown());
        Assert.False(page.FindByName<VisualElement>("NoWorklistToDisplay").IsShown());

        (shell, worklists) = await TestApp.OpenWorklists(new Lab(0));
        Assert.Equal(("0 worklists", "1 of 1 pages"), (worklists.WorklistInfo, worklists.PageInfo));
        Assert.True(shell.CurrentPage.FindByName<VisualElement>("NoWorklistToDisplay").IsShown());
        Assert.False(shell.CurrentPage.FindByName<VisualElement>("DisplayingWorklists").IsShown());
    }

    [Fact]
    public async Task Overview_alerts_when_source_folders_are_missing_and_the_alert_closes_or_leads_to_configuration()
    {
        var lab = new Lab();
        // With the labware folder missing, the configuration alert shows while the worklists still
        // load, and the worklist bar's first button is disabled.
        Directory.Delete(lab.Labware, recursive: true);
        var (shell, worklists) = await TestApp.OpenWorklists(lab);
        var alert = shell.CurrentPage.Find<ConfigurationAlertView>().Single();

        Assert.True(alert.IsShown());
        Assert.Equal(2, worklists.PagedItems.Count);
        Assert.False(shell.CurrentPage.Find<WorklistBarView>().Single().Find<Button>().First().IsEnabled);
        alert.Press(worklists.CloseConfigurationAlertCommand);
        Assert.False(alert.IsShown());

        (shell, worklists) = await TestApp.OpenWorklists(lab);
        shell.CurrentPage.Find<ConfigurationAlertView>().Single().Press("GO TO CONFIGURATION");
        await TestApp.Until(() => shell.CurrentPage is ConfigPage);
    }

    [Fact]
    public async Task Sorting_by_a_column_starts_ascending_the_same_column_again_flips_and_the_icons_follow()
    {
        var lab = new Lab(0);
        lab.AddWorklist("b.json", entries: 2, new DateTime(2026, 3, 1));
        lab.AddWorklist("a.json", entries: 3, new DateTime(2026, 1, 1));
        lab.AddWorklist("c.json", entries: 1, new DateTime(2026, 2, 1));
        var (shell, worklists) = await TestApp.OpenWorklists(lab);
        string Order() => string.Concat(worklists.PagedItems.Select(w => w.FileName[0]));

        // The default order is newest date first, with the date icon pointing down.
        Assert.Equal("bca", Order());
        Assert.Same(ResourceImagesHelper.SortDownImage, worklists.DateSortImage);
        // The first press on a column sorts ascending and resets the other columns' icons to the
        // neutral up-down image.
        TestApp.Press(shell.CurrentPage.Find<Button>().Single(b => b.CommandParameter as string == "name"));
        Assert.Equal("abc", Order());
        Assert.Same(ResourceImagesHelper.SortUpImage, worklists.NameSortImage);
        Assert.Same(ResourceImagesHelper.SortUpDownImage, worklists.DateSortImage);
        shell.CurrentPage.Press("+ NEW WORKLIST");
        await TestApp.Until(() => shell.CurrentPage is WorklistCreationPage);
        shell.CurrentPage.Press("CANCEL");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        // Leaving for the creation page and cancelling keeps the chosen sort and its icons.
        Assert.Equal("abc", Order());
        Assert.Same(ResourceImagesHelper.SortUpImage, worklists.NameSortImage);
        Assert.Same(ResourceImagesHelper.SortUpDownImage, worklists.DateSortImage);
        worklists.SortCommand.Execute("name");
        Assert.Equal("cba", Order());
        Assert.Same(ResourceImagesHelper.SortDownImage, worklists.NameSortImage);
        worklists.SortCommand.Execute("count");
        // Ascending by count gives c (1 entry), b (2), a (3).
        Assert.Equal("cba", Order());
        Assert.Same(ResourceImagesHelper.SortUpImage, worklists.CountSortImage);
        worklists.SortCommand.Execute("count");
        Assert.Equal("abc", Order());
        worklists.SortCommand.Execute("date");
        // A new column starts ascending again, oldest first, whatever the previous direction, and
        // rows are renumbered from 1.
        Assert.Equal("acb", Order());
        Assert.Equal(1, worklists.PagedItems[0].Index);
    }

    [Fact]
    public async Task Deleting_one_worklist_deletes_its_file_and_updates_the_list()
    {
        var lab = new Lab(3);
        var (shell, worklists) = await TestApp.OpenWorklists(lab);
        var list = shell.CurrentPage.Find<CollectionView>().Single();
        // Rows are newest first, so index 1 is Worklist_02.
        var item = worklists.PagedItems[1];

        // The row is built from the list's template with the item as its binding context, so
        // pressing its delete button acts as a click on that row would.
        list.Row(item).Press(worklists.DeleteSingleItemCommand);

        Assert.False(File.Exists(item.FilePath));
        Assert.Equal(["Worklist_03.json", "Worklist_01.json"], worklists.PagedItems.Select(w => w.FileName));
        Assert.Equal("1 - 2 of 2 worklists", worklists.WorklistInfo);
    }

    [Fact]
    public async Task Selected_worklists_are_deleted_after_yes_delete_and_kept_after_cancel()
    {
        var lab = new Lab(25);
        var (shell, worklists) = await TestApp.OpenWorklists(lab);
        var page = shell.CurrentPage;
        var list = page.Find<CollectionView>().Single();
        // The first two rows are Worklist_25 and Worklist_24, and ticking their check boxes
        // enables the delete button.
        foreach (var item in worklists.PagedItems.Take(2))
            list.Row(item).Find<CheckBox>().Single().IsChecked = true;
        Assert.True(worklists.DeleteButtonEnabled);

        page.Press("DELETE SELECTED");
        (await shell.Popup()).Press("CANCEL");
        await TestApp.Until(() => worklists.IsPopupNotDisplayed);
        Assert.Equal(25, Directory.GetFiles(lab.Worklists).Length);

        page.Press("DELETE SELECTED");
        (await shell.Popup()).Press("YES, DELETE");
        await TestApp.Until(() => worklists.IsPopupNotDisplayed);
        Assert.False(File.Exists(Path.Combine(lab.Worklists, "Worklist_25.json")) || File.Exists(Path.Combine(lab.Worklists, "Worklist_24.json")));
        // After deleting, the button is disabled again because nothing stays selected.
        Assert.Equal(("1 - 20 of 23 worklists", false), (worklists.WorklistInfo, worklists.DeleteButtonEnabled));

        // The one check box found in the page's tree ticks every item on the current page.
        // Deleting those 20 leaves the 3 from the next page.
        page.Find<CheckBox>().Single().IsChecked = true;
        Assert.All(worklists.PagedItems, w => Assert.True(w.IsChecked));
        page.Press("DELETE SELECTED");
        (await shell.Popup()).Press("YES, DELETE");
        await TestApp.Until(() => worklists.PagedItems.Count == 3);
        Assert.Equal(3, Directory.GetFiles(lab.Worklists).Length);
    }
}
