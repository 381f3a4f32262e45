// Stand-in for CommunityToolkit.Maui's popups. A popup opens as the shell's top modal page and stays
// there, reachable with its buttons, until it is closed; closing pops it and completes the waiting
// ShowPopupAsync with the result.
using CommunityToolkit.Maui.Views;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty =
            BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

        public bool CanBeDismissedByTappingOutsideOfPopup
        {
            get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
            set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
        }
    }

    /// <summary>The modal page that carries an open popup and the result its caller waits for.</summary>
    public sealed class PopupPage : ContentPage
    {
        internal readonly TaskCompletionSource<object?> Closed = new();

        public PopupPage(Popup popup) => Content = popup;
    }

    public interface IPopupResult<out T>
    {
        T? Result { get; }
    }
}

namespace CommunityToolkit.Maui.Extensions
{
    public static class PopupExtensions
    {
        sealed record PopupResult<T>(T? Result) : IPopupResult<T>;

        public static async Task<IPopupResult<T>> ShowPopupAsync<T>(this Shell shell, Popup popup)
        {
            var page = new PopupPage(popup);
            await shell.Navigation.PushModalAsync(page, false);
            var result = await page.Closed.Task;
            return new PopupResult<T>(result is T value ? value : default);
        }

        public static Task ClosePopupAsync(this Shell shell) => Close(shell, null);

        public static Task ClosePopupAsync<T>(this Shell shell, T result) => Close(shell, result);

        static async Task Close(Shell shell, object? result)
        {
            if (shell.Navigation.ModalStack.LastOrDefault() is not PopupPage page)
                throw new InvalidOperationException("No popup is open.");

            await shell.Navigation.PopModalAsync(false);
            page.Closed.TrySetResult(result);
        }
    }
}
