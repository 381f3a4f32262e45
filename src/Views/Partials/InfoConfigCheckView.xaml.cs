/*
 * Code-behind for a content view whose only logic loads its XAML layout.
 */
namespace WorkListTool.Views.Partials
{
    public partial class InfoConfigCheckView : ContentView
    {
        public InfoConfigCheckView()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
