/*
 * Describes one generated worklist file in a selectable list. The name, path and date are fixed at
 * construction, while EntriesCount, Index and IsChecked can change.
 */
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels.Items;

public class WorklistFileInfo : BaseItem
{
    private int _index;
    private bool _isChecked;

    public WorklistFileInfo(string fileName, string filePath, int entriesCount, DateTime generatedDate)
    {
        FileName = fileName;
        FilePath = filePath;
        EntriesCount = entriesCount;
        GeneratedDate = generatedDate;
    }

    public string FileName { get; }
    public string FilePath { get; }
    public int EntriesCount { get; set; }
    public DateTime GeneratedDate { get; }

    public int Index
    {
        get => _index;
        set
        {
            SetProperty(ref _index, value);
            // IsOdd is announced on every assignment, even an unchanged one; for example, Index 5
            // makes IsOdd true.
            OnPropertyChanged(nameof(IsOdd));
        }
    }

    public bool IsChecked
    {
        get => _isChecked;
        set => SetProperty(ref _isChecked, value);
    }

    public bool IsOdd => Index % 2 != 0;
}
