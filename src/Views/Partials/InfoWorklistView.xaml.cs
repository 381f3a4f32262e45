/*
 * A content view whose constructor only builds its XAML layout.
 */
namespace WorkListTool.Views.Partials;

public partial class InfoWorklistView : global::Microsoft.Maui.Controls.ContentView
{
    public InfoWorklistView()
    {
        // Named XAML elements stay null until this runs.
        InitializeComponent();
    }
}
