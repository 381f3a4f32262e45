/*
 * Exercises the two folder checks behind configuration validation. ConfigFolderPath.Validate sets
 * Error and IsValid, and DirectoryAccessHelper.CheckAccess returns a message or an empty string.
 * Every case uses a fresh temporary folder, so no test sees another's files.
 */
using WorkListTool.Helpers;
using WorkListTool.ViewModels.Items;

namespace WorkListTool.Tests;

/// <summary>The checks behind the configuration page's validation messages.</summary>
public class FolderRuleTests
{
    /// <summary>
    /// Each call makes a new, uniquely named temporary folder, so the folder is writable and empty
    /// when a test gets it.
    /// </summary>
    static string NewFolder() => Directory.CreateTempSubdirectory("folder").FullName;

    /// <summary>A folder where the write test's file name is taken by a directory cannot be written.</summary>
    static string UnwritableFolder()
    {
        var folder = NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "write_test.tmp"));
        return folder;
    }

    /// <summary>
    /// Each case stops at a different check: a relative path, an absolute path that does not exist,
    /// and whitespace, which passes with no message.
    /// </summary>
    [Theory]
    [InlineData("relative/folder", "This is not directory path.", false)]
    [InlineData("/no/such/folder", "Directory not found. Please select a valid location.", false)]
    [InlineData("   ", "", true)]
    public void Validate_gives_the_first_failing_check_its_message(string path, string message, bool valid)
    {
        var folder = new ConfigFolderPath { Path = path };

        folder.Validate();

        Assert.Equal((message, valid), (folder.Error, folder.IsValid));
    }

    [Fact]
    public void Validate_reports_an_unwritable_folder_and_shows_the_valid_message_only_when_asked()
    {
        var unwritable = new ConfigFolderPath { Path = UnwritableFolder() };
        var valid = new ConfigFolderPath { Path = NewFolder() };
        var quiet = new ConfigFolderPath { Path = NewFolder() };

        unwritable.Validate();
        valid.Validate();
        // With displayIfValid false, a valid folder keeps an empty Error, and IsValid is still
        // true.
        quiet.Validate(displayIfValid: false);

        Assert.Equal(("Directory is not accessible.", false), (unwritable.Error, unwritable.IsValid));
        Assert.Equal(("Directory is valid and accessible.", true), (valid.Error, valid.IsValid));
        Assert.Equal(("", true), (quiet.Error, quiet.IsValid));
    }

    [Fact]
    public void CheckAccess_maps_each_failure_to_its_message_and_leaves_no_test_file()
    {
        var writable = NewFolder();

        Assert.Equal("", DirectoryAccessHelper.CheckAccess(writable));
        // The write test leaves nothing behind in the folder it probed.
        Assert.Empty(Directory.GetFileSystemEntries(writable));
        Assert.Equal("Folder path cannot be null or whitespace.", DirectoryAccessHelper.CheckAccess(" "));
        Assert.Equal("Directory is not accessible.", DirectoryAccessHelper.CheckAccess(UnwritableFolder()));
        // A 300-character name under a writable folder gives the length message rather than a
        // write failure.
        Assert.Equal("Name of path is too long.", DirectoryAccessHelper.CheckAccess(Path.Combine(writable, new string('a', 300))));
        Assert.Equal("Problem with writing to directory.", DirectoryAccessHelper.CheckAccess(Path.Combine(writable, "missing")));
        Assert.Equal("Directory is not writable.", DirectoryAccessHelper.CheckAccess("bad\0path"));
    }
}
