/*
 * Contract for showing a typed notification with a title and message. The duration defaults to
 * 3000.
 */
using System.Threading.Tasks;
using WorkListTool.Enums;
using WorkListTool.ViewModels.Popups;

namespace WorkListTool.Services;

public interface INotificationService
{
    NotificationViewModel NotificationViewModel { get; }
    Task ShowNotification(NotificationType type, string title, string message, double duration = 3000);
}
