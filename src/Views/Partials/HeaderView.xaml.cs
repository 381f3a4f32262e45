/*
 * Partial code-behind for a MAUI ContentView; its constructor only loads the paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace WorkListTool.Views.Partials
{
    public partial class HeaderView : ContentView
    {
        public HeaderView()
        {
            InitializeComponent();
        }
    }
}
