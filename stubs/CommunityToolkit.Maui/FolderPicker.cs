// Stand-in for CommunityToolkit.Maui.Storage's folder picker. It replaces the system folder dialog:
// it asks on the console and reads one line of standard input; an empty line or the end of input
// is a cancelled pick.
namespace CommunityToolkit.Maui.Storage;

public interface IFolderPicker
{
    Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default);
}

public sealed record Folder(string Path, string Name);

public sealed record FolderPickerResult(Folder? Folder, Exception? Exception)
{
    public bool IsSuccessful => Exception is null && Folder is not null;
}

public sealed class FolderPicker : IFolderPicker
{
    public static IFolderPicker Default { get; } = new FolderPicker();

    public Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();
        Console.Write("Folder path (empty to cancel): ");
        var line = Console.In.ReadLine()?.Trim();

        return Task.FromResult(string.IsNullOrEmpty(line)
            ? new FolderPickerResult(null, new OperationCanceledException("The folder pick was cancelled."))
            : new FolderPickerResult(new Folder(line, System.IO.Path.GetFileName(line.TrimEnd('/', '\\'))), null));
    }
}
