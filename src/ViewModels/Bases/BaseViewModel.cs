/*
 * A base view model for views: it raises property change notifications, exposes Shell navigation
 * commands and an About popup command, and recomputes directory validity flags from the storage
 * info service. IsPopupNotDisplayed is false while a popup shown through DisplayPopupAsync is
 * open. Navigation commands reset that flag and hide the info view before moving.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using WorkListTool.ViewModels.Popups;
using WorkListTool.Services;
using WorkListTool.Views.Popups;


namespace WorkListTool.ViewModels.Bases;

public class BaseViewModel : System.ComponentModel.INotifyPropertyChanged
{
    private readonly IStorageInfoService _storageService;
    
    private bool _infoViewVisibility;
    private bool _isAllConfigDirValid;
    private bool _isOutputDirValid;
    private bool _isPopupNotDisplayed;
    private bool _isSourceDirValid;

   
    public BaseViewModel(IStorageInfoService storageService)
    {
        _storageService = storageService;

        // Each route is navigated as an absolute Shell route, which resets the navigation stack to
        // that page.
        GoToConfigCheckPageCommand = CommandThatNavigateTo("CheckConfigPage");
        GoToWorklistPageCommand = CommandThatNavigateTo("WorklistsPage");
        GoToWorklistCreationPageCommand = CommandThatNavigateTo("WorklistCreationPage");

        ShowInfoCommand = new Command(() => InfoViewVisibility = true);
        HideInfoCommand = new Command(() => InfoViewVisibility = false);
        // The async void lambda lets Command start the popup without blocking; IsPopupNotDisplayed
        // is toggled inside DisplayPopupAsync.
        DisplayAboutPageCommand = new Command(async void () => await DisplayPopupAsync(new AboutPopup(new AboutPopupViewModel())));

        IsPopupNotDisplayed = true;
        InfoViewVisibility = false;
    }

    public NotificationViewModel NotificationContext { get; set; }

    public bool IsSourceDirValid
    {
        get => _isSourceDirValid;
        set => SetProperty(ref _isSourceDirValid, value);
    }

    public bool IsOutputDirValid
    {
        get => _isOutputDirValid;
        set => SetProperty(ref _isOutputDirValid, value);
    }

    public bool IsAllConfigDirValid
    {
        get => _isAllConfigDirValid;
        set => SetProperty(ref _isAllConfigDirValid, value);
    }

    public ICommand GoToConfigCheckPageCommand { get; set; }
    public ICommand GoToConfigPageCommand { get; set; }
    public ICommand GoToWorklistPageCommand { get; set; }
    public ICommand GoToWorklistCreationPageCommand { get; set; }
    public ICommand DisplayAboutPageCommand { get; set; }
    public ICommand ShowInfoCommand { get; set; }
    public ICommand HideInfoCommand { get; set; }

    public bool IsPopupNotDisplayed
    {
        get => _isPopupNotDisplayed;
        set => SetProperty(ref _isPopupNotDisplayed, value);
    }

    public bool InfoViewVisibility
    {
        get => _infoViewVisibility;
        set => SetProperty(ref _infoViewVisibility, value);
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public void CheckConfigurationDirectories()
    {
        // Order matters: IsAllConfigDirValid reads the two flags set just above, so it must stay
        // last. A folder counts as valid only when its path is not blank and the directory exists;
        // access rights are not checked here.
        IsOutputDirValid = _storageService.IsOutputFolderSet && _storageService.IsOutputFolderExists;
        IsSourceDirValid = _storageService.IsSourceDataSet && _storageService.IsSourceDataExists;
        IsAllConfigDirValid = IsOutputDirValid && IsSourceDirValid;
    }

    public void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns false and raises nothing when the value is equal under the type's default comparer;
    /// the caller's property name fills propertyName automatically.
    /// </summary>
    public bool SetProperty<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(backingField, value))
            return false;

        backingField = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    public async Task<bool> DisplayPopupAsync(Popup popup)
    {
        IsPopupNotDisplayed = false;
        // The popup's bool result is unwrapped from the toolkit's result object, and
        // IsPopupNotDisplayed goes back to true only after the popup has closed.
        bool result = (await Shell.Current.ShowPopupAsync<bool>(popup)).Result;
        IsPopupNotDisplayed = true;
        return result;
    }

    public ICommand CommandThatNavigateTo(string pageName, Action action = null)
    {
        return new Command(async void () =>
        {
            // The optional action runs after the flags are reset and before navigation starts.
            IsPopupNotDisplayed = true;
            InfoViewVisibility = false;
            action?.Invoke();
            await Shell.Current.GoToAsync($"//{pageName}");
        });
    }
}
