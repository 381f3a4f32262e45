/*
 * Wires the page to its injected view model and forwards each appearance to the view model's
 * OnPageAppears.
 */
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.Controls;
using WorkListTool.Helpers;
using WorkListTool.Logger;
using WorkListTool.ViewModels;

namespace WorkListTool.Views;
public partial class WorklistsPage : ContentPage
{
    public WorklistsPage(WorklistsViewModel viewModel)
    {
        this.InitializeComponent();
        BindingContext = viewModel;
    }
    protected override async void OnAppearing()
    {
        try
        {
            base.OnAppearing();

            // This async void override gives no caller to pass an exception to, so any failure
            // here or in the base call is caught and logged at info level.
            await ((WorklistsViewModel)BindingContext).OnPageAppears();

        }
        catch (System.Exception ex)
        {
            QuickFileLogger.LogInfo($"Error occurred while page appearing: {ex.Message}", "OnAppearing");
        }
    }
    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        base.OnNavigatingFrom(args);
    }
}
