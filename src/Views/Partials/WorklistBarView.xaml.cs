namespace WorkListTool.Views.Partials;

public partial class WorklistBarView : global::Microsoft.Maui.Controls.ContentView
{
    /// <summary>
    /// Binds to BaseViewModel: the new worklist button is enabled only while every configured
    /// folder is valid.
    /// </summary>
    public WorklistBarView()
    {
        InitializeComponent();
    }
}
