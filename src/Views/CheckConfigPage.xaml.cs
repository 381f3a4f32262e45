/*
 * Page that receives its view model through the constructor and notifies it each time the page
 * appears.
 */
using WorkListTool.ViewModels;

namespace WorkListTool.Views;

public partial class CheckConfigPage : ContentPage
{
    public CheckConfigPage(CheckConfigViewModel viewModel)
    {
        this.InitializeComponent();
        BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        // The following cast throws if BindingContext is replaced with a non-CheckConfigViewModel
        // value.
        base.OnAppearing();
        ((CheckConfigViewModel)BindingContext).OnPageAppears();
    }
}
