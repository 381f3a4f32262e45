/*
 * Checks the rules behind entries, elution volumes, the worklist store, paging, file reading and
 * notifications. Each test starts the app through TestApp and resolves its view models and
 * services from the container. Entry rules are driven through the creation page's inputs and
 * AddEntryCommand, so each check sees the same validation texts a user would.
 */
using WorkListTool.Enums;
using WorkListTool.Helpers;
using WorkListTool.Models.Protocol;
using WorkListTool.Services;
using WorkListTool.Storages;
using WorkListTool.ViewModels;
using WorkListTool.ViewModels.Items;

namespace WorkListTool.Tests;

/// <summary>The rules the jobs rest on, each reached through the started app's own services.</summary>
public class RuleTests
{
    /// <summary>
    /// Starts the app on the lab's folders and calls OnPageAppears, as navigation would, before the
    /// page is used.
    /// </summary>
    static WorklistCreationViewModel Creation(Lab lab)
    {
        TestApp.Start(lab);
        var creation = TestApp.Services.GetRequiredService<WorklistCreationViewModel>();
        creation.OnPageAppears();
        return creation;
    }

    /// <summary>
    /// Fills the three inputs, runs the add command and reports whether the entry list grew, which
    /// is the sign that every check passed. Protocol defaults to ProtoC and rackId to null.
    /// </summary>
    static bool Add(WorklistCreationViewModel creation, string sampleIds, string protocol = "ProtoC", string rackId = null)
    {
        creation.SampleIdInput.Text = sampleIds;
        creation.SelectedProtocol.Text = protocol;
        creation.ElutionRackIdInput.Text = rackId;
        var count = creation.Entries.Count;
        creation.AddEntryCommand.Execute(null);
        return creation.Entries.Count > count;
    }

    [Fact]
    public void Sample_ids_are_required_split_at_commas_and_each_must_be_short_and_new()
    {
        var creation = Creation(new Lab());

        // Empty pieces between commas are dropped and spaces are trimmed, so "A,, B ," yields two
        // entries.
        Assert.True(Add(creation, "A,, B ,"));
        Assert.Equal(["A", "B"], creation.Entries.Select(e => e.SampleID));
        Assert.False(Add(creation, " "));
        Assert.Equal("Field is required", creation.SampleIdInput.ValidationText);
        // One over-long id rejects the whole input, so C is not added either.
        Assert.False(Add(creation, "C," + new string('x', 256)));
        Assert.Equal("ID is too long", creation.SampleIdInput.ValidationText);
        Assert.False(Add(creation, "C, B"));
        Assert.Equal("ID already exists", creation.SampleIdInput.ValidationText);
        // 255 characters is accepted, so the limit sits between 255 and 256.
        Assert.True(Add(creation, new string('x', 255)));
    }

    [Fact]
    public void Protocol_is_required_the_ic_name_only_when_the_protocol_offers_some_and_the_rack_id_is_limited()
    {
        var lab = new Lab();
        // An assay control set without an internal control offers its protocol no IC name.
        File.WriteAllText(Path.Combine(lab.Acs, "NoIC.xml"), "<AssayControlSet><ScriptName>ProtoC</ScriptName></AssayControlSet>");
        var creation = Creation(lab);

        Assert.False(Add(creation, "A", protocol: null));
        Assert.Equal("Field is required", creation.SelectedProtocol.ValidationText);
        // ProtoA has assay control sets naming IC1 and IC2, so leaving the IC name empty fails.
        Assert.False(Add(creation, "A", protocol: "ProtoA"));
        Assert.Equal("Field is required", creation.SelectedIcName.ValidationText);
        Assert.False(Add(creation, "A", rackId: new string('r', 256)));
        Assert.Equal("ID is too long", creation.ElutionRackIdInput.ValidationText);
        Assert.True(Add(creation, "A", rackId: new string('r', 255)));
        // ProtoC offers no IC name, so the entry is added with ICName null.
        Assert.Null(creation.Entries.Single().ICName);
    }

    [Fact]
    public void Elution_volumes_come_from_the_protocols_set_for_the_chosen_internal_control()
    {
        TestApp.Start(new Lab());
        var service = TestApp.Services.GetRequiredService<IWorklistCreationPageService>();

        // With the lab's data, ProtoC has no eluate items, and an unknown protocol or IC gives
        // nothing. ProtoA with IC1, whose set may overwrite, turns the protocol's EluateVolume
        // values 100, abc, 50, 100 into 50 and 100: the non-number and the duplicate are dropped
        // and the rest are sorted numerically. IC2, which may not overwrite, gives its set's own
        // 60. ProtoB, which displays eluate volumes on screen, gives its MinElutionVol values 70
        // and 60 as 60 and 70.
        Assert.Empty(service.AvailableElutionVolume("NoSuchProtocol", "IC1"));
        Assert.Empty(service.AvailableElutionVolume("ProtoC", "IC1"));
        Assert.Empty(service.AvailableElutionVolume("ProtoA", "NoSuchIC"));
        Assert.Equal(["50", "100"], service.AvailableElutionVolume("ProtoA", "IC1"));
        Assert.Equal(["60"], service.AvailableElutionVolume("ProtoA", "IC2"));
        Assert.Equal(["60", "70"], service.AvailableElutionVolume("ProtoB", null));
    }

    [Fact]
    public void Store_sorts_each_way_breaks_ties_by_newest_date_and_keeps_one_entry_per_file_name()
    {
        TestApp.Start();
        var store = TestApp.Services.GetRequiredService<WorklistStore>();
        var day = new DateTime(2026, 5, 1);

        // The arguments are file name, file path, entry count and date. The second a.json is
        // dropped and the first, with path a, is kept, as the FilePath check shows.
        store.ReplaceWith([
            new("b.json", "b", 2, day), new("a.json", "a", 2, day.AddDays(2)), new("c.json", "c", 1, day.AddDays(1)),
            new("a.json", "a2", 2, day.AddDays(9))]);
        string Order() => string.Concat(store.Worklists.Select(w => w.FileName[0]));

        // The default order is newest first: a (two days later), c (one day later), b.
        Assert.Equal("acb", Order());
        Assert.Equal(["a", "c", "b"], store.Worklists.Select(w => w.FilePath));
        Assert.Equal([1, 2, 3], store.Worklists.Select(w => w.Index));
        store.SortBy(WorklistSortMode.Count);
        // c has one entry. a and b tie at two, and a, the newer, comes first.
        Assert.Equal("cab", Order());
        store.SortBy(WorklistSortMode.CountDescending);
        Assert.Equal("abc", Order());
        store.SortBy(WorklistSortMode.NameDescending);
        Assert.Equal("cba", Order());
        store.SortBy(WorklistSortMode.Date);
        Assert.Equal("bca", Order());
        // The update changes b's count without moving it from the top.
        store.AddOrUpdate(new("b.json", "b", 4, day.AddDays(5)));
        Assert.Equal(("bca", 4), (Order(), store.Worklists[0].EntriesCount));
    }

    [Theory]
    [InlineData(20, "1 of 1 pages")]
    [InlineData(21, "1 of 2 pages")]
    public async Task Page_count_rounds_up_at_twenty_a_page(int worklists, string pageInfo)
    {
        var (_, overview) = await TestApp.OpenWorklists(new Lab(worklists));

        Assert.Equal(pageInfo, overview.PageInfo);
    }

    [Fact]
    public async Task Deleting_the_last_worklist_of_the_last_page_moves_back_a_page()
    {
        // 41 worklists make a third page holding one item. Deleting it leaves 40, so the view
        // returns to page 2 and cannot go forward.
        var (_, overview) = await TestApp.OpenWorklists(new Lab(41));
        overview.NextPageCommand.Execute(null);
        overview.NextPageCommand.Execute(null);

        overview.DeleteSingleItemCommand.Execute(overview.PagedItems.Single());

        Assert.Equal(("2 of 2 pages", "21 - 40 of 40 worklists", false), (overview.PageInfo, overview.WorklistInfo, overview.CanGoNext));
    }

    [Fact]
    public async Task Reading_files_skips_unreadable_and_unrecognised_ones_and_a_missing_folder()
    {
        var lab = new Lab();
        TestApp.Start(lab);

        var protocols = await ParallelFileReader.ReadFilesAsync(lab.Protocols, "*.xml",
            path => path.EndsWith("ProtoC.xml") ? null : XmlReaderHelper.Read<Protocol>(path));

        // Results are sorted because parallel reading gives no fixed order. ProtoC is skipped
        // because the reader returned null, and broken.xml because it fails to parse, which is
        // logged.
        Assert.Equal(["ProtoA", "ProtoB"], protocols.Select(p => p.Header.ScriptName).Order());
        Assert.Contains($"Reading Protocol failed. File {Path.Combine(lab.Protocols, "broken.xml")}",
            File.ReadAllText(TestApp.LogFile));
        Assert.Empty(await ParallelFileReader.ReadFilesAsync(Path.Combine(lab.Root, "missing"), "*.xml", XmlReaderHelper.Read<Protocol>));
    }

    [Fact]
    public async Task A_new_notification_replaces_a_visible_one_whose_countdown_then_stops()
    {
        TestApp.Start();
        var notifications = TestApp.Services.GetRequiredService<INotificationService>();
        var shown = notifications.NotificationViewModel;

        await notifications.ShowNotification(NotificationType.Info, "first", "one", 200);
        await notifications.ShowNotification(NotificationType.Alert, "second", "two", 2000);
        // After 600 ms the first, 200 ms notification would have ended, yet the second is still
        // shown.
        await Task.Delay(600);

        Assert.Equal((true, true, "second", "two"), (shown.IsVisible, shown.IsAlert, shown.UpperText, shown.LowerText));
        await TestApp.Until(() => !shown.IsVisible);
    }
}
