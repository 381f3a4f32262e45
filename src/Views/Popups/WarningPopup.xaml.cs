/*
 * Shows a toolkit popup whose XAML bindings read from the supplied warning view model.
 */
using CommunityToolkit.Maui.Views;
using WorkListTool.ViewModels.Popups;

namespace WorkListTool.Views.Popups;

public partial class WarningPopup : Popup
{
    public WarningPopup(WarningPopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
