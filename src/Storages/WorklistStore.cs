/*
 * Keeps the in-memory list of worklist files in the current sort order and numbers them from 1
 * after each change. ReplaceWith, AddOrUpdate and Remove all renumber the list. The first two also
 * re-sort it with the comparer for CurrentSort, while SortBy changes the mode and then re-sorts.
 * WorklistAwaiter holds the background scan of the worklist folder.
 */
using WorkListTool.Enums;
using WorkListTool.ViewModels.Items;
using static WorkListTool.Logger.QuickFileLogger;

namespace WorkListTool.Storages;

public class WorklistStore
{
    public readonly List<WorklistFileInfo> Worklists = [];
    
    public Task<WorklistFileInfo[]> WorklistAwaiter { get; set; }
    /// <summary>
    /// Starts as newest first; setting this field directly does not re-sort the list, but SortBy
    /// does.
    /// </summary>
    public WorklistSortMode CurrentSort = WorklistSortMode.DateDescending;
    
    public void ReplaceWith(IEnumerable<WorklistFileInfo> worklistsToAdd)
    {
        Worklists.Clear();
        foreach (WorklistFileInfo worklist in worklistsToAdd)
            AddOrUpdateInternal(worklist);
    
        Worklists.Sort(GetSortByComparer(CurrentSort));
        UpdateIndexes();
    }

    public void AddOrUpdate(WorklistFileInfo worklistToAdd)
    {
        AddOrUpdateInternal(worklistToAdd);
        Worklists.Sort(GetSortByComparer(CurrentSort));
        UpdateIndexes();
    }

    public void SortBy(WorklistSortMode sortMode)
    {
        CurrentSort = sortMode;
        
        if (!Worklists.Any()) 
            return;
        
        Worklists.Sort(GetSortByComparer(CurrentSort));
        UpdateIndexes();
    }

    public void Remove(params WorklistFileInfo[] worklists)
    {
        foreach (WorklistFileInfo w in worklists)
        {
            // List.Remove matches by the item's equality; a missing item is skipped but still
            // logged.
            Worklists.Remove(w);
            LogInfo("WorklistStore remove " + w.FileName);
        }
        UpdateIndexes();
    }

    #region Internals

    private void AddOrUpdateInternal(WorklistFileInfo worklist)
    {
        // Worklists match by file name only, so a duplicate name in the input never adds a second
        // row. A match keeps its own object and date and takes only the new entry count.
        WorklistFileInfo sameWorklist = Worklists.FirstOrDefault(w => w.FileName == worklist.FileName);
        
        if (sameWorklist is null)
        {
            Worklists.Add(worklist);
            LogInfo("WorklistStore added " + worklist.FileName);
        }
        else
        {
            sameWorklist.EntriesCount = worklist.EntriesCount;
            LogInfo("WorklistStore updated " + worklist.FileName);
        }
    }

    // ReSharper disable once CyclomaticComplexity
    private static Comparison<WorklistFileInfo> GetSortByComparer(WorklistSortMode sortMode)
    {
        // The count and name modes fall back to newest first on ties. For example, two files with
        // 5 entries each sort by GeneratedDate descending, whichever count direction is chosen.
        return sortMode switch
        {
            WorklistSortMode.Date => static (x, y) => x.GeneratedDate.CompareTo(y.GeneratedDate),
            WorklistSortMode.DateDescending => static (x, y) => y.GeneratedDate.CompareTo(x.GeneratedDate),
            WorklistSortMode.Count => (x, y) => ApplyDateDependingDescendingSorting(x, y, x.EntriesCount.CompareTo(y.EntriesCount), dateDescending: true),
            WorklistSortMode.CountDescending => (x, y) => ApplyDateDependingDescendingSorting(x, y, y.EntriesCount.CompareTo(x.EntriesCount), dateDescending: true),
            WorklistSortMode.Name => (x, y) => ApplyDateDependingDescendingSorting(x, y, string.Compare(x.FileName, y.FileName, StringComparison.Ordinal), dateDescending: true),
            WorklistSortMode.NameDescending => (x, y) => ApplyDateDependingDescendingSorting(x, y, string.Compare(y.FileName, x.FileName, StringComparison.Ordinal), dateDescending: true)
        };
    }

    private static int ApplyDateDependingDescendingSorting(WorklistFileInfo x, WorklistFileInfo y, int primaryResult, bool dateDescending)
    {
        if (primaryResult != 0)
            return primaryResult;

        return dateDescending
            ? y.GeneratedDate.CompareTo(x.GeneratedDate)
            : x.GeneratedDate.CompareTo(y.GeneratedDate);
    }
    
    /// <summary>
    /// Index is 1-based and follows list order, so it must run after any sort or removal; three
    /// items get 1, 2 and 3.
    /// </summary>
    private void UpdateIndexes()
    {
        if (!Worklists.Any()) 
            return;

        int index = 0;
        foreach (WorklistFileInfo w in Worklists)
        {
            index++;
            w.Index = index;
        }
    }
    
    #endregion
}
