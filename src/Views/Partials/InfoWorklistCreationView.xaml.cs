/*
 * Code-behind for a MAUI content view whose layout is declared in XAML.
 */
namespace WorkListTool.Views.Partials;

public partial class InfoWorklistCreationView : global::Microsoft.Maui.Controls.ContentView
{
    public InfoWorklistCreationView()
    {
        // Builds the XAML-declared controls, so named elements stay null until this runs.
        InitializeComponent();
    }
}
