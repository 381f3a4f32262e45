/*
 * Builds the worklists table's row template in code. Each row is a 48-unit grid whose six columns
 * line up with the header grid built in InitializeComponent. Its labels, checkbox and odd/even
 * colour bind to the row item's Index, IsChecked, FileName, EntriesCount, GeneratedDate and IsOdd.
 * The delete button instead takes its command from the page's WorklistsViewModel and passes the
 * row item as the parameter. The two fields hold the empty-state panel and the table panel that
 * InitializeComponent creates and registers by name.
 */
namespace WorkListTool.Views
{
    using global::System;
    using global::Microsoft.Maui;
    using global::Microsoft.Maui.Controls;
    using global::WorkListTool.ViewModels;

    public partial class WorklistsPage : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// Assigned by InitializeComponent after the panel is registered in the page's name scope
        /// under the same name.
        /// </summary>
        private VerticalStackLayout NoWorklistToDisplay;
        private Grid DisplayingWorklists;

        private sealed partial class WorklistItemTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetValue(VisualElement.HeightRequestProperty, 48.0);
                // These widths (55, 55, star, 200, 150, 100) must match the header grid's columns,
                // so the header and the rows stay aligned; change both together.
                grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(55.0)),
                    new ColumnDefinition(new GridLength(55.0)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(200.0)),
                    new ColumnDefinition(new GridLength(150.0)),
                    new ColumnDefinition(new GridLength(100.0))));
                // The base colour is set before the IsOdd triggers, so the row still has a
                // background when IsOdd matches neither trigger value.
                grid.SetValue(VisualElement.BackgroundColorProperty, FindResource("PrimaryWhite"));

                // Odd rows get SecondaryGray here, the reverse of the creation page's entry rows,
                // where odd rows are PrimaryWhite.
                var oddTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsOdd"),
                    Value = "True",
                };
                oddTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("SecondaryGray"),
                });
                grid.Triggers.Add(oddTrigger);

                var evenTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsOdd"),
                    Value = "False",
                };
                evenTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("PrimaryWhite"),
                });
                grid.Triggers.Add(evenTrigger);

                var indexLabel = new Label();
                indexLabel.SetValue(Grid.ColumnProperty, 0);
                indexLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                indexLabel.SetBinding(Label.TextProperty, new Binding("Index"));
                indexLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                grid.Children.Add(indexLabel);

                var checkBox = new CheckBox();
                checkBox.SetValue(Grid.ColumnProperty, 1);
                checkBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // TwoWay, so ticking a row writes IsChecked back to its item.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                grid.Children.Add(checkBox);

                var fileNameLabel = new Label();
                fileNameLabel.SetValue(Grid.ColumnProperty, 2);
                fileNameLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                fileNameLabel.SetBinding(Label.TextProperty, new Binding("FileName"));
                grid.Children.Add(fileNameLabel);

                var entriesLabel = new Label();
                entriesLabel.SetValue(Grid.ColumnProperty, 3);
                entriesLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                entriesLabel.SetBinding(Label.TextProperty, new Binding("EntriesCount"));
                entriesLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                grid.Children.Add(entriesLabel);

                var dateLabel = new Label();
                dateLabel.SetValue(Grid.ColumnProperty, 4);
                dateLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // "{0:d}" formats the date with the current culture's short date pattern, so no
                // time is shown.
                dateLabel.SetBinding(Label.TextProperty, new Binding("GeneratedDate", stringFormat: "{0:d}"));
                dateLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                grid.Children.Add(dateLabel);

                var deleteButton = new Button();
                deleteButton.SetValue(Grid.ColumnProperty, 5);
                deleteButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                deleteButton.SetValue(VisualElement.StyleProperty, FindResource("TextButton"));
                deleteButton.SetValue(Button.ImageSourceProperty, ImageSource.FromFile("delete_red.png"));
                // The command is looked up on the nearest ancestor binding context of type
                // WorklistsViewModel, not on the row item. One page-level command therefore serves
                // every row.
                deleteButton.SetBinding(Button.CommandProperty, new Binding(
                    "DeleteSingleItemCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(WorklistsViewModel))));
                // "." passes the row item itself, so the command knows which worklist to delete.
                deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                grid.Children.Add(deleteButton);

                var separator = new BoxView();
                // The span of 10 is larger than the six columns, so the one-unit line runs under
                // the whole row.
                separator.SetValue(Grid.ColumnSpanProperty, 10);
                separator.SetValue(BoxView.ColorProperty, FindResource("TertiaryGray"));
                separator.SetValue(VisualElement.HeightRequestProperty, 1.0);
                separator.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
                grid.Children.Add(separator);

                return grid;
            }

            /// <summary>
            /// Only application resources are searched. A missing key returns null and does not
            /// throw, so the style or colour it would set is simply left null.
            /// </summary>
            private static object FindResource(string key)
            {
                var application = Application.Current;
                if (application != null && application.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }

                return null;
            }
        }
    }
}
