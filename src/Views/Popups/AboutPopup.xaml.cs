using CommunityToolkit.Maui.Views;
using WorkListTool.ViewModels.Popups;

namespace WorkListTool.Views.Popups;

public partial class AboutPopup : Popup
{
    /// <summary>
    /// Shows the app's name and version; CloseCommand of viewModel closes it.
    /// </summary>
    public AboutPopup(AboutPopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
