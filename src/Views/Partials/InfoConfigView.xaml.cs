/*
 * MAUI content view whose code-behind only builds its XAML-declared layout on construction.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.Views.Partials
{
    public partial class InfoConfigView : ContentView
    {
        public InfoConfigView()
        {
            // Named XAML elements are unavailable until this call completes.
            InitializeComponent();
        }
    }
}
