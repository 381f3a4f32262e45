/*
 * Serves the worklist page by operating on a shared WorklistStore. It loads the store once from a
 * pending task, pages through the stored items, toggles the sort order and deletes worklist files.
 * The store loses an entry only after that entry's file deletion completes without an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using WorkListTool.Models;
using WorkListTool.Storages;
using WorkListTool.ViewModels.Items;
using WorkListTool.Enums;
using WorkListTool.Logger;

namespace WorkListTool.Services
{
    public class WorklistPageService : IWorklistPageService
    {
        /// <summary>
        /// The store is shared state: it holds the list, the current sort mode and the one-time
        /// loading task.
        /// </summary>
        WorklistStore _worklistCollection;

        public WorklistPageService(WorklistStore worklistCollection)
        {
            _worklistCollection = worklistCollection;
        }

        public int WorklistCount => _worklistCollection.Worklists.Count;

        public WorklistSortMode CurrentSort => _worklistCollection.CurrentSort;

        public async Task FeedCollectionWithWorklistsOnce()
        {
            // WorklistAwaiter acts as a one-shot load. After the first await it is cleared, so
            // later calls return without touching the store.
            if (_worklistCollection.WorklistAwaiter != null)
            {
                var worklists = await _worklistCollection.WorklistAwaiter;
                _worklistCollection.ReplaceWith(worklists);
                _worklistCollection.WorklistAwaiter = null;
            }
        }

        public bool Remove(WorklistFileInfo itemToRemove)
        {
            // The file is deleted first, and the entry leaves the store only when deletion did not
            // throw.
            if (TryRemoveFile(itemToRemove.FilePath))
            {
                _worklistCollection.Remove(new[] { itemToRemove });
                return true;
            }
            return false;
        }

        public IEnumerable<WorklistFileInfo> GetItemsOnPage(int currentPageNumber, int pageSize)
        {
            // Page numbers start at 1. For example, page 3 with size 10 skips 20 items and takes
            // the next 10, and a page past the end yields nothing.
            return _worklistCollection
                .Worklists.Skip((currentPageNumber - 1) * pageSize)
                .Take(pageSize);
        }

        public WorklistSortMode SortWorklist(string sortBy)
        {
            // Choosing the active key again flips it to descending, and choosing another key
            // starts it ascending. Any other sortBy value throws, because the switch has no
            // default arm.
            var sortOption = sortBy switch
            {
                "name" => _worklistCollection.CurrentSort == WorklistSortMode.Name ? WorklistSortMode.NameDescending : WorklistSortMode.Name,
                "count" => _worklistCollection.CurrentSort == WorklistSortMode.Count ? WorklistSortMode.CountDescending : WorklistSortMode.Count,
                "date" => _worklistCollection.CurrentSort == WorklistSortMode.Date ? WorklistSortMode.DateDescending : WorklistSortMode.Date
            };
            _worklistCollection.SortBy(sortOption);
            return sortOption;
        }

        public void RemoveMultiple(IEnumerable<WorklistFileInfo> itemsToRemove)
        {
            // ToArray runs the filter once, so each file deletion is attempted exactly once and
            // only the deleted items are removed from the store.
            var filesToRemove = itemsToRemove.Where(item => TryRemoveFile(item.FilePath)).ToArray();
            _worklistCollection.Remove(filesToRemove);
        }

        private bool TryRemoveFile(string filePath)
        {
            try
            {
                // File.Delete does not throw when the file is already missing, so a missing file
                // counts as removed.
                File.Delete(filePath);
                QuickFileLogger.LogInfo($"WorklistFile removed {filePath}", nameof(TryRemoveFile));
                return true;
            }
            catch (Exception ex)
            {
                QuickFileLogger.LogError($"WorklistFile removing problem, could not delete item {filePath}. " +
                            $"Error message: {ex.Message}", null, nameof(TryRemoveFile));
                return false;
            }
        }
    }
}
