namespace WorkListTool.Views.Popups;

public partial class NotificationView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// Its binding context is the shared NotificationViewModel, which the pages hand on through
    /// NotificationContext.
    /// </summary>
    public NotificationView()
    {
        InitializeComponent();
    }
}
