/*
 * Exercises the worklist creation page, reached from the worklists page. The tests fill the
 * new-entry row through its labelled fields, then add, edit, copy and delete entries, and finally
 * save, update, leave and cancel. The helpers find controls by label and press buttons by text or
 * by bound command, so each step goes through the views' bindings rather than straight to the view
 * model. Tests that count files use Lab(0), whose worklists folder they expect to start empty.
 * They make a save fail by moving that folder away, then move it back.
 */
using Newtonsoft.Json.Linq;
using WorkListTool.ViewModels;
using WorkListTool.ViewModels.Items;
using WorkListTool.Views;
using WorkListTool.Views.Controls;

namespace WorkListTool.Tests;

/// <summary>The worklist creation page: the new-entry row, the entries, save, save and exit, cancel.</summary>
public class CreationTests
{
    /// <summary>
    /// Opens the worklists page for the lab, then the creation page, and returns the shell, that
    /// page and its view model.
    /// </summary>
    static async Task<(Shell, Page, WorklistCreationViewModel)> Open(Lab lab)
    {
        var (shell, _) = await TestApp.OpenWorklists(lab);
        shell.CurrentPage.Press("+ NEW WORKLIST");
        await TestApp.Until(() => shell.CurrentPage is WorklistCreationPage);
        return (shell, shell.CurrentPage, shell.ViewModel<WorklistCreationViewModel>());
    }

    /// <summary>Types into, or picks in, the new-entry row's field with this label.</summary>
    static void Fill(Page page, string label, string value)
    {
        // Text fields are ValidationEntry controls and choice fields are ValidationPicker
        // controls. A label that matches neither, or matches more than one picker, throws.
        if (page.Find<ValidationEntry>().SingleOrDefault(e => e.Label == label) is { } entry)
            entry.Find<Entry>().Single().Text = value;
        else
            page.Find<ValidationPicker>().Single(p => p.Label == label).Find<Picker>().Single().SelectedItem = value;
    }

    /// <summary>
    /// Adds one entry for each comma-separated sample ID. The ProtoB default works alone because
    /// picking ProtoB fills in its IC name.
    /// </summary>
    static void Add(Page page, string sampleIds, string protocol = "ProtoB")
    {
        Fill(page, "Sample ID", sampleIds);
        Fill(page, "Protocol", protocol);
        page.Press("ADD");
    }

    [Fact]
    public async Task New_entry_row_offers_the_configured_choices_and_adds_one_entry_per_sample_id()
    {
        var (_, page, creation) = await Open(new Lab());

        // The trailing null in the labware and volume lists is one of the choices the row offers.
        Assert.Equal(["ProtoA", "ProtoB", "ProtoC"], creation.AvailableProtocol);
        Assert.Equal(["Cup2ml", "Tube5ml", null], creation.AvailableSampleLabware);
        Assert.Equal(["Rack96", null], creation.AvailableElutionLabware);
        // ProtoA offers two IC names and selects none, and choosing IC2 narrows the elution
        // volumes. ProtoB then sets its only IC name, ICB, keeps the field enabled and widens the
        // volume list.
        Fill(page, "Protocol", "ProtoA");
        Assert.Equal(["IC1", "IC2"], creation.AvailableIcName);
        Assert.Null(creation.SelectedIcName.Text);
        Fill(page, "IC name", "IC2");
        Assert.Equal(["60", null], creation.AvailableElutionVolume);
        Fill(page, "Protocol", "ProtoB");
        Assert.Equal(("ICB", true), (creation.SelectedIcName.Text, creation.SelectedIcName.IsEnabled));
        Assert.Equal(["60", "70", null], creation.AvailableElutionVolume);

        // Without a sample ID, ADD marks the field as required and adds nothing.
        page.Press("ADD");
        Assert.Equal("Field is required", creation.SampleIdInput.ValidationText);
        Assert.Empty(creation.Entries);

        // "S1, S2" is split at the comma with the space dropped. This gives two entries numbered
        // from 1 that share every other field, with the volume stored as the number 70.
        Fill(page, "Sample ID", "S1, S2");
        Fill(page, "Sample labware type", "Tube5ml");
        Fill(page, "Elution rack ID", "R1");
        Fill(page, "Elution volume", "70");
        Fill(page, "Elution labware type", "Rack96");
        page.Press("ADD");

        Assert.Equal([(1, "S1"), (2, "S2")], creation.Entries.Select(e => (e.Index, e.SampleID)));
        Assert.All(creation.Entries, e => Assert.Equal(("ProtoB", "ICB", "Tube5ml", "R1", 70, "Rack96"),
            (e.Protocol, e.ICName, e.SampleTubeType, e.ElutionRackID, e.ElutionVolume, e.ElutionLabwareType)));
        // After ADD the row's inputs are cleared, and the new entries make Save available.
        Assert.True(creation.SampleIdInput.IsEmpty && creation.SelectedProtocol.IsEmpty);
        Assert.True(creation.IsSaveButtonEnable);
    }

    [Fact]
    public async Task An_entry_is_edited_from_its_row_copied_into_the_new_entry_row_and_deleted()
    {
        var (_, page, creation) = await Open(new Lab());
        Add(page, "S1,S2,S3");
        var list = page.Find<CollectionView>().Single();
        var second = list.Row(creation.Entries[1]);
        var edit = second.Find<Grid>().Single(g => g.StyleId == "SingleEntryEditView");

        // The new-entry row is filled first, to check that editing an existing entry leaves it
        // alone.
        Fill(page, "Sample ID", "S4");
        Fill(page, "Protocol", "ProtoA");
        Fill(page, "IC name", "IC2");

        // Tapping the row's presentation starts editing. The edit fields take that entry's values,
        // while the new-entry IC name is not replaced by ICB.
        var tap = (TapGestureRecognizer)second.Find<Grid>().Single(g => g.StyleId == "SingleEntryPresentation").GestureRecognizers.Single();
        tap.Command.Execute(tap.CommandParameter);
        Assert.True(creation.Entries[1].IsEditMode && edit.IsShown());
        Assert.Equal(("S2", "ProtoB", "ICB"), (creation.SampleIdEdited, creation.ProtocolEdited, creation.IcNameEdited));
        Assert.NotEqual("ICB", creation.SelectedIcName.Text);

        // S1 already belongs to the first entry, so the edit is refused and stays open. S9 is then
        // accepted, and that closes the edit.
        edit.Find<ValidationEntry>().First().Find<Entry>().Single().Text = "S1";
        edit.Press(creation.ApproveEditEntryCommand);
        Assert.Equal(("Sample ID already exists", true), (creation.SampleIdEditedValidation, creation.Entries[1].IsEditMode));
        creation.SampleIdEdited = "S9";
        edit.Press(creation.ApproveEditEntryCommand);
        Assert.Equal(("S9", false), (creation.Entries[1].SampleID, edit.IsShown()));
        // After the edit, the IC choices are again those of ProtoA, as set in the new-entry row.
        Assert.True(creation.SelectedIcName.IsEnabled);
        Assert.Equal(["IC1", "IC2"], creation.AvailableIcName);

        // Abandoning an edit keeps the entry's previous value and ends editing.
        tap.Command.Execute(tap.CommandParameter);
        creation.SampleIdEdited = "S8";
        edit.Press(creation.AbandonEditEntryCommand);
        Assert.Equal(("S9", false, true), (creation.Entries[1].SampleID, creation.Entries[1].IsEditMode, creation.IsNotEditing));
        // By now the new-entry IC name is empty again, so ADD is refused until IC2 is picked anew.
        // S4 then becomes the fourth entry, with ProtoA.
        page.Press("ADD");
        Assert.Equal(("Field is required", 3), (creation.SelectedIcName.ValidationText, creation.Entries.Count));
        Fill(page, "IC name", "IC2");
        page.Press("ADD");
        Assert.Equal(("S4", "ProtoA", "IC2"), (creation.Entries[3].SampleID, creation.Entries[3].Protocol, creation.Entries[3].ICName));

        // Copying fills the new-entry row with the entry's protocol and IC name, but not its
        // sample ID.
        list.Row(creation.Entries[0]).Press(creation.CopyEntryCommand);
        Assert.Equal(("ProtoB", "ICB", null), (creation.SelectedProtocol.Text, creation.SelectedIcName.Text, creation.SampleIdInput.Text));

        // Deleting the S9 entry renumbers the remaining entries from 1.
        second.Press(creation.DeleteEntryCommand);
        Assert.Equal([(1, "S1"), (2, "S3"), (3, "S4")], creation.Entries.Select(e => (e.Index, e.SampleID)));
    }

    [Fact]
    public async Task Save_writes_the_worklist_and_later_saves_update_the_same_file_with_a_notification()
    {
        var lab = new Lab(0);
        var (shell, page, creation) = await Open(lab);
        Add(page, "S1");

        page.Press("SAVE");
        var file = Assert.Single(Directory.GetFiles(lab.Worklists));
        // The file name is Worklist_ followed by eight digits, an underscore and six digits.
        Assert.Matches(@"Worklist_\d{8}_\d{6}\.json$", file);
        var notification = creation.NotificationContext;
        Assert.Equal(("Worklist was saved", true), (notification.UpperText, notification.IsVisible));
        // The notification shows progress, and closing it hides it at once. SAVE stays disabled
        // until something changes.
        await TestApp.Until(() => notification.Progress > 0);
        page.Press(notification.CloseCommand);
        Assert.False(notification.IsVisible);
        Assert.False(page.Find<Button>().Single(b => b.Text == "SAVE").IsEnabled);

        // A second save rewrites the same file with both entries and reports an update. That
        // notification then hides by itself.
        Add(page, "S2");
        page.Press("SAVE");
        Assert.Equal([file], Directory.GetFiles(lab.Worklists));
        Assert.Equal(["S1", "S2"], JObject.Parse(File.ReadAllText(file))["entries"]!.Select(e => (string)e["sampleID"]));
        Assert.Equal("Worklist was updated", notification.UpperText);
        await TestApp.Until(() => !notification.IsVisible);

        // Everything is saved, so CANCEL leaves without asking, and the worklists page lists the
        // file with its two entries.
        page.Press("CANCEL");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        var worklists = shell.ViewModel<WorklistsViewModel>();
        await TestApp.Until(() => worklists.PagedItems.Count == 1);
        Assert.Equal((Path.GetFileName(file), 2), (worklists.PagedItems[0].FileName, worklists.PagedItems[0].EntriesCount));
    }

    [Fact]
    public async Task Save_and_exit_asks_about_an_unfinished_entry_and_cancel_asks_about_unsaved_entries()
    {
        var lab = new Lab(0);
        var (shell, page, creation) = await Open(lab);
        Add(page, "S1");
        // S2 is typed but not added, leaving an unfinished entry in the new-entry row.
        Fill(page, "Sample ID", "S2");

        page.Press("SAVE & EXIT");
        (await shell.Popup()).Press("STAY AND COMPLETE");
        await TestApp.Until(() => creation.IsPopupNotDisplayed);
        // STAY AND COMPLETE keeps the page and the typed sample ID.
        Assert.Same(page, shell.CurrentPage);
        Assert.Equal("S2", creation.SampleIdInput.Text);

        // A save that cannot write its file keeps the page, its entries and the unsaved mark.
        var away = lab.Worklists + "_away";
        Directory.Move(lab.Worklists, away);
        page.Press("SAVE & EXIT");
        (await shell.Popup()).Press("SKIP");
        await TestApp.Until(() => creation.IsPopupNotDisplayed);
        Assert.Equal((page, 1), (shell.CurrentPage, creation.Entries.Count));
        Directory.Move(away, lab.Worklists);

        // With the folder back, SKIP saves the single entry and leaves.
        page.Press("SAVE & EXIT");
        (await shell.Popup()).Press("SKIP");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        Assert.Single(Directory.GetFiles(lab.Worklists));

        // A new worklist starts with no entries. The earlier page reference is used again, since
        // the test relies on the same page coming back.
        shell.CurrentPage.Press("+ NEW WORKLIST");
        await TestApp.Until(() => shell.CurrentPage is WorklistCreationPage);
        Assert.Empty(creation.Entries);
        Add(page, "S3");
        Directory.Move(lab.Worklists, away);
        // With the folder away the save fails, so SAVE stays enabled and CANCEL asks. STAY keeps
        // the entry.
        page.Press("SAVE");
        Assert.True(creation.IsSaveButtonEnable);
        page.Press("CANCEL");
        (await shell.Popup()).Press("STAY");
        await TestApp.Until(() => creation.IsPopupNotDisplayed);
        Assert.Single(creation.Entries);
        Directory.Move(away, lab.Worklists);
        // LEAVE discards the unsaved entry: no new file is written and the entries are cleared.
        page.Press("CANCEL");
        (await shell.Popup()).Press("LEAVE");
        await TestApp.Until(() => shell.CurrentPage is WorklistsPage);
        Assert.Single(Directory.GetFiles(lab.Worklists));
        Assert.Empty(creation.Entries);
    }
}
