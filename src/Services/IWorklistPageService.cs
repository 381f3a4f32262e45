/*
 * Contract for the worklist overview page. It feeds worklists into a collection once, removes
 * single or multiple items, returns one page of items by number and size, and sorts by a string
 * key.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WorkListTool.Enums;
using WorkListTool.ViewModels.Items;

namespace WorkListTool.Services;

//Service to support Worklist Page --> Implementation in Services folder
public interface IWorklistPageService
{
    int WorklistCount { get; }
    WorklistSortMode CurrentSort { get; }
    Task FeedCollectionWithWorklistsOnce();

    bool Remove(WorklistFileInfo itemToRemove);
    void RemoveMultiple(IEnumerable<WorklistFileInfo> toRemove);

    IEnumerable<WorklistFileInfo> GetItemsOnPage(int currentPageNumber, int pageSize);

    /// <summary>
    /// Returns the sort mode that was applied.
    /// </summary>
    WorklistSortMode SortWorklist(string sortBy);
}
