/*
 * Holds a folder path typed by the user and checks it, exposing the outcome through IsValid and
 * Error for binding. Validate first resets to valid with no message, then stops at the first
 * failing check: a rooted path, then an existing directory, then access.
 */
using WorkListTool.Helpers;
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels.Items;

public class ConfigFolderPath : BaseItem
{
    private string _error;
    private string _path;

    public string Path
    {
        get => _path;
        set => SetProperty(ref _path, value);
    }

    public bool IsValid
    {
        get => _isValid;
        set => SetProperty(ref _isValid, value);
    }

    private bool _isValid = true;

    public string Error
    {
        get => _error;
        set => SetProperty(ref _error, value);
    }

    public void Validate(bool displayIfValid = true)
    {
        ClearErrors();
        // A blank path is left valid with no message rather than reported as an error.
        if (string.IsNullOrWhiteSpace(Path))
            return;

        if (!System.IO.Path.IsPathRooted(Path))
        {
            AddError("This is not directory path.");
            return;
        }

        if (!Directory.Exists(Path))
        {
            AddError("Directory not found. Please select a valid location.");
            return;
        }

        var accessError = DirectoryAccessHelper.CheckAccess(Path);
        if (!string.IsNullOrWhiteSpace(accessError))
        {
            AddError(accessError);
            return;
        }

        // When displayIfValid is false, a passing path keeps the empty message set by ClearErrors.
        if (displayIfValid)
        {
            IsValid = true;
            Error = "Directory is valid and accessible.";
        }
    }

    private void AddError(string error)
    {
        IsValid = false;
        Error = error;
    }

    public void ClearErrors()
    {
        IsValid = true;
        Error = string.Empty;
    }
}
