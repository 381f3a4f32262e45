namespace WorkListTool.Views.Popups;

public partial class ConfigurationAlertView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// The worklists page's configuration alert; it binds to the page's WorklistsViewModel.
    /// </summary>
    public ConfigurationAlertView()
    {
        InitializeComponent();
    }
}
