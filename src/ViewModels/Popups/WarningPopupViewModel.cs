/*
 * Supplies the texts for a two-choice warning popup. Each command closes the current popup and
 * returns true for confirm or false for cancel as the result to whoever awaits it.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Extensions;

namespace WorkListTool.ViewModels.Popups;

public class WarningPopupViewModel
{
    public string UpperText { get; set; } = string.Empty;
    public string LowerText { get; set; } = string.Empty;
    public string ConfirmText { get; set; } = string.Empty;
    public string CancelText { get; set; } = string.Empty;

    public ICommand ConfirmCommand { get; } = new Command(async () =>
        await Shell.Current.ClosePopupAsync(true));

    public ICommand CancelCommand { get; } = new Command(async () =>
        await Shell.Current.ClosePopupAsync(false));
}
