/*
 * Shows the worklists held by IWorklistPageService in pages of 20 rows, with paging, sorting by
 * name, count or date, and deleting of one row or of the checked rows. OnPageAppears checks the
 * configured directories, then loads the worklists and calls UpdatePagedItems. UpdatePagedItems
 * recomputes the page count, clamps the current page, replaces the items in PagedItems and resets
 * the labels and selection. The paging, sort and delete commands that change the data or the page
 * end in UpdatePagedItems, so the bound properties track the service. Checkbox changes on the
 * shown items come back through a PropertyChanged handler that turns the delete button on or off.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using WorkListTool.Enums;
using WorkListTool.Helpers;
using WorkListTool.Logger;
using WorkListTool.Services;
using WorkListTool.ViewModels.Bases;
using WorkListTool.ViewModels.Items;
using WorkListTool.ViewModels.Popups;

namespace WorkListTool.ViewModels;

public class WorklistsViewModel : BaseViewModel
{
    /// <summary>
    /// Rows per page, used both for TotalPagesCount and for the slice asked of the service.
    /// </summary>
    public const int PageSize = 20;
    private readonly IWorklistPageService _worklistPageService;
    /// <summary>
    /// One-based page number starting at the first page; UpdatePagedItems lowers it when it runs
    /// past the last page.
    /// </summary>
    private int _currentPageNumber = 1;
    private bool _canGoNext;
    private bool _canGoPrevious;
    private ImageSource _countSortImage;
    private ImageSource _dateSortImage;
    private bool _deleteButtonEnabled;
    private bool _isAnyItem;
    private bool _isConfigurationAlertVisible;
    private ImageSource _nameSortImage;
    private string _pageInfo;
    private bool _selectAll;
    private int _totalPagesCount;
    private string _worklistInfo;

    public WorklistsViewModel(
        IStorageInfoService storageInfoService,
        INotificationService notificationService,
        IWorklistPageService worklistPageService)
        : base(storageInfoService)
    {
        _worklistPageService = worklistPageService;
        // The collection must exist before SelectAll or UpdatePagedItems enumerate it.
        PagedItems = [];
        NotificationContext = notificationService.NotificationViewModel;
        InitiateCommands();
    }

    public ICommand CloseConfigurationAlertCommand { get; private set; }

    public ICommand NextPageCommand { get; private set; }

    public ICommand PrevPageCommand { get; private set; }

    public ICommand ShowDeletePopupCommand { get; private set; }

    public ICommand SortCommand { get; private set; }

    public ICommand DeleteSingleItemCommand { get; private set; }

    public ObservableCollection<WorklistFileInfo> PagedItems { get; set; }

    public int CurrentPageNumber
    {
        get => _currentPageNumber;
        set => SetProperty(ref _currentPageNumber, value);
    }

    public int TotalPagesCount
    {
        get => _totalPagesCount;
        set => SetProperty(ref _totalPagesCount, value);
    }

    public bool SelectAll
    {
        get => _selectAll;
        // Items are checked or unchecked before the backing field changes, and each item change
        // reaches OnItemPropertyChanged, so DeleteButtonEnabled follows along; on an empty page
        // only the notifications are raised.
        set
        {
            foreach (var item in PagedItems)
            {
                item.IsChecked = value;
            }

            SetProperty(ref _selectAll, value);
            OnPropertyChanged(nameof(PagedItems));
        }
    }

    public bool CanGoNext
    {
        get => _canGoNext;
        set => SetProperty(ref _canGoNext, value);
    }

    public bool CanGoPrevious
    {
        get => _canGoPrevious;
        set => SetProperty(ref _canGoPrevious, value);
    }

    public bool DeleteButtonEnabled
    {
        get => _deleteButtonEnabled;
        set => SetProperty(ref _deleteButtonEnabled, value);
    }

    public bool IsAnyItem
    {
        get => _isAnyItem;
        set => SetProperty(ref _isAnyItem, value);
    }

    public string WorklistInfo
    {
        get => _worklistInfo;
        set => SetProperty(ref _worklistInfo, value);
    }

    public string PageInfo
    {
        get => _pageInfo;
        set => SetProperty(ref _pageInfo, value);
    }

    public ImageSource NameSortImage
    {
        get => _nameSortImage;
        set => SetProperty(ref _nameSortImage, value);
    }

    public ImageSource CountSortImage
    {
        get => _countSortImage;
        set => SetProperty(ref _countSortImage, value);
    }

    public ImageSource DateSortImage
    {
        get => _dateSortImage;
        set => SetProperty(ref _dateSortImage, value);
    }

    public bool IsConfigurationAlertVisible
    {
        get => _isConfigurationAlertVisible;
        set => SetProperty(ref _isConfigurationAlertVisible, value);
    }

    public async Task OnPageAppears()
    {
        CheckConfigurationDirectories();

        // A bad output directory blocks the page: the user is sent to the config check page and
        // nothing loads, while a bad source directory only shows the dismissible alert.
        if (!IsOutputDirValid)
        {
            GoToConfigCheckPageCommand.Execute(null);
            return;
        }

        IsConfigurationAlertVisible = !IsSourceDirValid;

        // While a popup is shown the reload is skipped, so the items and their check states behind
        // it stay as they are.
        if (IsPopupNotDisplayed)
        {
            await _worklistPageService.FeedCollectionWithWorklistsOnce();
            // The sort indicators follow the store's current sort, date-descending until the user
            // picks another.
            SwitchSortingImage(_worklistPageService.CurrentSort);
            UpdatePagedItems();
        }
    }

    private void InitiateCommands()
    {
        GoToConfigPageCommand = CommandThatNavigateTo("ConfigPage");

        CloseConfigurationAlertCommand = new Command(() => { IsConfigurationAlertVisible = false; });

        NextPageCommand = new Command(() =>
        {
            QuickFileLogger.LogInfo("[USER_ACTION] Navigating to next page.", nameof(InitiateCommands));
            // UpdatePagedItems clamps the number down to the last page but never raises it;
            // CanGoNext and CanGoPrevious expose whether a move is possible.
            CurrentPageNumber++;
            UpdatePagedItems();
        });

        PrevPageCommand = new Command(() =>
        {
            QuickFileLogger.LogInfo("[USER_ACTION] Navigating to previous page.", nameof(InitiateCommands));
            CurrentPageNumber--;
            UpdatePagedItems();
        });

        DeleteSingleItemCommand = new Command<WorklistFileInfo>(item =>
        {
            QuickFileLogger.LogInfo($"[{AppConst.USER_ACTION}] Try to delete worklist: {item?.FileName}.", nameof(InitiateCommands));
            // The list is refreshed only when the service reports a removal; the log tolerates a
            // null item through the null-conditional.
            if (_worklistPageService.Remove(item)) UpdatePagedItems();
        });

        SortCommand = new Command<string>(sortByParam =>
        {
            var mode = _worklistPageService.SortWorklist(sortByParam);
            SwitchSortingImage(mode);
            // After a new sort the old page number points at different rows, so the view goes back
            // to page one.
            CurrentPageNumber = 1;
            UpdatePagedItems();
        });

        ShowDeletePopupCommand = DisplayDeleteMultipleItemsPopupCommand(new WarningPopupViewModel
        {
            UpperText = "Are you sure you want to delete\nselected worklists?",
            LowerText = "This action will permanently remove the selected\nworklist(s) from the system.",
            ConfirmText = "YES, DELETE",
            CancelText = "CANCEL"
        });
    }

    public ICommand DisplayDeleteMultipleItemsPopupCommand(WarningPopupViewModel viewModel)
        => new Command(async () =>
        {
            QuickFileLogger.LogInfo($"[{AppConst.USER_ACTION}] " +
                                    $"Try to delete {PagedItems.Count(w => w.IsChecked)} selected worklists.", nameof(DisplayDeleteMultipleItemsPopupCommand));
            // The popup's result decides; on cancel only the skip is logged and the list is left
            // untouched.
            var isConfirmed = await DisplayPopupAsync(new Views.Popups.WarningPopup(viewModel));

            if (isConfirmed)
            {
                _worklistPageService.RemoveMultiple(PagedItems.Where(item => item.IsChecked));
                QuickFileLogger.LogInfo($"[{AppConst.USER_ACTION}] " +
                                        $"Deleted {PagedItems.Count(w => w.IsChecked)} selected worklists.", nameof(DisplayDeleteMultipleItemsPopupCommand));
                UpdatePagedItems();
                return;
            }

            QuickFileLogger.LogInfo("[USER_ACTION] Deletion skipped.", nameof(DisplayDeleteMultipleItemsPopupCommand));
        });

    /// <summary>
    /// Returns a new handler on each call; it turns the delete button on when any shown item is
    /// checked and off when none is.
    /// </summary>
    private PropertyChangedEventHandler OnItemPropertyChanged()
        => (_, e) =>
        {
            if (e.PropertyName == nameof(WorklistFileInfo.IsChecked))
                DeleteButtonEnabled = PagedItems.Any(i => i.IsChecked);
        };

    private void UpdatePagedItems()
    {
        // Ceiling division that never gives zero: 0 worklists give (-1)/20, which truncates to 0,
        // so 1 page; 20 give 19/20+1 = 1; 21 give 20/20+1 = 2.
        TotalPagesCount = (_worklistPageService.WorklistCount - 1) / PageSize + 1;

        // Deletions can leave the current page past the new total, e.g. page 3 of 41 items, where
        // 40/20+1 = 3, becomes page 3 of 2 once one item goes; it is moved back to the last page.
        if (CurrentPageNumber > TotalPagesCount)
            CurrentPageNumber = TotalPagesCount;

        CanGoPrevious = CurrentPageNumber > 1;
        CanGoNext = CurrentPageNumber < TotalPagesCount;

        // Handlers come off the old items while PagedItems still holds them; then the new slice is
        // loaded and wired.
        ClearPagedItems();
        AddPagedItems();
        SetPageProperties();
    }

    private void AddPagedItems()
    {
        foreach (var item in _worklistPageService.GetItemsOnPage(CurrentPageNumber, PageSize))
        {
            item.PropertyChanged += OnItemPropertyChanged();
            PagedItems.Add(item);
        }
    }

    private void ClearPagedItems()
    {
        foreach (var item in PagedItems)
        {
            item.PropertyChanged -= OnItemPropertyChanged();
        }

        PagedItems.Clear();
    }

    private void SetPageProperties()
    {
        // Resetting SelectAll unchecks every freshly loaded item; DeleteButtonEnabled is still set
        // explicitly because on an empty page no item handler fires.
        SelectAll = false;
        DeleteButtonEnabled = false;
        // IsAnyItem follows the service's total count, not only the rows on this page.
        IsAnyItem = _worklistPageService.WorklistCount > 0;
        PageInfo = $"{CurrentPageNumber} of {TotalPagesCount} pages";
        // The range uses the smallest and largest Index among the shown rows; Min and Max are
        // reached only when at least one row is present, otherwise the text is "0 worklists".
        WorklistInfo = PagedItems?.Count >= 1
            ? $"{PagedItems.Min(s => s.Index)} - {PagedItems?.Max(s => s.Index)} of {_worklistPageService.WorklistCount} worklists"
            : "0 worklists";
    }

    private void SwitchSortingImage(WorklistSortMode sortMode)
    {
        // All three indicators go back to the neutral image first, so only the column of the
        // active mode shows a direction; a mode the switch does not list leaves all three neutral.
        DateSortImage = ResourceImagesHelper.SortUpDownImage;
        NameSortImage = ResourceImagesHelper.SortUpDownImage;
        CountSortImage = ResourceImagesHelper.SortUpDownImage;

        switch (sortMode)
        {
            case WorklistSortMode.Name:
                NameSortImage = ResourceImagesHelper.SortUpImage;
                break;

            case WorklistSortMode.NameDescending:
                NameSortImage = ResourceImagesHelper.SortDownImage;
                break;

            case WorklistSortMode.Count:
                CountSortImage = ResourceImagesHelper.SortUpImage;
                break;

            case WorklistSortMode.CountDescending:
                CountSortImage = ResourceImagesHelper.SortDownImage;
                break;

            case WorklistSortMode.Date:
                DateSortImage = ResourceImagesHelper.SortUpImage;
                break;

            case WorklistSortMode.DateDescending:
                DateSortImage = ResourceImagesHelper.SortDownImage;
                break;
        }
    }
}
