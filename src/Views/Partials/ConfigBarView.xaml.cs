/*
 * Partial code-behind for a MAUI ContentView; its constructor only loads the paired XAML markup.
 */
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.Views.Partials
{
    public partial class ConfigBarView : ContentView
    {
        public ConfigBarView()
        {
            InitializeComponent();
        }
    }
}
