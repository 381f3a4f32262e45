/*
 * Shows one notification at a time through a shared view model and drives its progress bar from a
 * background loop that closes it when the duration runs out. When a notification is still visible,
 * the earlier token source is cancelled before it is replaced, so the older loop stops instead of
 * closing the newer notification.
 */
using WorkListTool.Enums;
using WorkListTool.ViewModels.Popups;


namespace WorkListTool.Services;


public class NotificationService : INotificationService
{
    #region Fields

    private readonly NotificationViewModel _notificationViewModel;
    private const int INTERVAL = 50;
    private CancellationTokenSource _ct;

    #endregion
    
    public NotificationService(NotificationViewModel notification)
    {
        _notificationViewModel = notification;
        _ct = new CancellationTokenSource();
    }

    public NotificationViewModel NotificationViewModel => _notificationViewModel;

    public async Task ShowNotification(NotificationType type, string title, string message, double duration)
    {
        if (_notificationViewModel.IsVisible)
            await _ct.CancelAsync();

        _ct = new CancellationTokenSource();
        // The loop keeps its own token: read from the field, it would be the next notification's.
        var token = _ct.Token;
        
        _notificationViewModel.IsAlert   = type == NotificationType.Alert;
        _notificationViewModel.UpperText = title;
        _notificationViewModel.LowerText = message;
        _notificationViewModel.Progress  = 0;
        _notificationViewModel.IsVisible = true;
        _notificationViewModel.RefreshAllProperties();

        _ = Task.Run(
            async () =>
            {
                // Duration is counted in milliseconds in INTERVAL steps; for 200 the loop ticks at
                // i = 0, 50, 100 and 150, setting progress to 0, 0.25, 0.5 and 0.75 after each
                // delay, and then closes.
                for (int i = 0; i < duration; i += INTERVAL)
                {
                    await Task.Delay(INTERVAL, token);

                    if (token.IsCancellationRequested)
                        return;

                    _notificationViewModel.SetProgress(i / duration);
                }

                _notificationViewModel.CloseAndRefreshAllProperties();
            },
            token);
    }
}
