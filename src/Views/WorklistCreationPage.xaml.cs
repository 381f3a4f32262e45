/*
 * Binds the view model it receives in its constructor and notifies it each time the page appears.
 */
using WorkListTool.ViewModels;

namespace WorkListTool.Views;

public partial class WorklistCreationPage : ContentPage
{
    public WorklistCreationPage(WorklistCreationViewModel viewModel)
    {
        InitializeComponent();
        // OnAppearing casts this back, so it must remain a WorklistCreationViewModel.
        BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ((WorklistCreationViewModel)BindingContext).OnPageAppears();
    }
}
