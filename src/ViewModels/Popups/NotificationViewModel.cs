/*
 * Holds text, progress and visibility for a notification. Its plain properties raise no change
 * events, so a caller sets them and then calls RefreshAllProperties, or uses SetProgress when only
 * progress changes.
 */
using System.Windows.Input;
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels.Popups;

public class NotificationViewModel : BaseItem
{
    public NotificationViewModel()
    {
        CloseCommand = new Command(CloseAndRefreshAllProperties);
        GoToConfiguration = new Command(async () => await Shell.Current.GoToAsync("//ConfigPage"));
    }

    public double Progress { get; set; }
    public bool IsAlert { get; set; }
    public string UpperText { get; set; }
    public string LowerText { get; set; }
    public bool IsVisible { get; set; }

    public ICommand CloseCommand { get; set; }
    public ICommand GoToConfiguration { get; set; }

    public void SetProgress(double progress)
    {
        Progress = progress;
        OnPropertyChanged(nameof(Progress));
    }

    public void CloseAndRefreshAllProperties()
    {
        // Closing a notification that is already hidden does nothing, which avoids refreshing
        // every binding for no reason.
        if (!IsVisible)
            return;

        Progress = 0;
        UpperText = string.Empty;
        LowerText = string.Empty;
        IsVisible = false;

        RefreshAllProperties();
    }
}
