using WorkListTool.ViewModels;

namespace WorkListTool.Views;

/// <summary>
/// Configuration page view.
/// </summary>
public partial class ConfigPage : ContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigPage"/> class.
    /// </summary>
    /// <param name="viewModel">The viewmodel injected by dependency injection.</param>
    public ConfigPage(ViewModels.ConfigViewModel viewModel)
    {
        // InitializeComponent must run before BindingContext is set, so the XAML bindings exist
        // and pick up the view model when it is assigned.
        InitializeComponent();

        BindingContext = viewModel;
    }

    /// <inheritdoc/>
    protected override void OnAppearing()
    {
        // The base call runs first, then the view model refreshes each time the page is shown.
        base.OnAppearing();

        ((ConfigViewModel)BindingContext).OnPageAppears();
    }
}
