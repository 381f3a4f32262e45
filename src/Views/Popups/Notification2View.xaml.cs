namespace WorkListTool.Views.Popups;

public partial class Notification2View : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// The worklists page's configuration alert; it binds to the page's WorklistsViewModel.
    /// </summary>
    public Notification2View()
    {
        InitializeComponent();
    }
}
