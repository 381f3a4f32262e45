namespace WorkListTool.Views
{
    using global::System;
    using global::Microsoft.Maui;
    using global::Microsoft.Maui.Controls;
    using global::Microsoft.Maui.Controls.Internals;
    using global::WorkListTool.ViewModels;

    public partial class WorklistsPage : global::Microsoft.Maui.Controls.ContentPage
    {
        private VerticalStackLayout NoWorklistToDisplay;
        private Grid DisplayingWorklists;

        private sealed partial class WorklistItemTemplateLoader
        {
            internal object[] parentValues;
            internal WorklistsPage root;
            internal NameScope _scope0, _scope1, _scope2, _scope3, _scope4, _scope5, _scope6, _scope7, _scope8, _scope9, _scope10, _scope11;
            internal NameScope _scope12, _scope13, _scope14, _scope15, _scope16, _scope17, _scope18, _scope19, _scope20, _scope21, _scope22, _scope23;
            internal NameScope _scope24, _scope25, _scope26, _scope27, _scope28, _scope29, _scope30, _scope31, _scope32, _scope33, _scope34, _scope35;
            internal NameScope _scope36, _scope37, _scope38, _scope39, _scope40, _scope41, _scope42, _scope43, _scope44, _scope45, _scope46, _scope47;
            internal NameScope _scope48, _scope49, _scope50, _scope51, _scope52, _scope53, _scope54, _scope55, _scope56, _scope57, _scope58, _scope59;
            internal NameScope _scope60, _scope61, _scope62, _scope63, _scope64, _scope65, _scope66, _scope67, _scope68, _scope69, _scope70, _scope71;
            internal NameScope _scope72, _scope73, _scope74, _scope75, _scope76, _scope77, _scope78, _scope79, _scope80, _scope81, _scope82, _scope83;
            internal NameScope _scope84, _scope85, _scope86, _scope87, _scope88, _scope89, _scope90, _scope91, _scope92, _scope93, _scope94, _scope95;
            internal NameScope _scope96, _scope97, _scope98, _scope99, _scope100, _scope101, _scope102, _scope103, _scope104, _scope105, _scope106, _scope107;
            internal NameScope _scope108, _scope109, _scope110, _scope111, _scope112, _scope113, _scope114, _scope115, _scope116, _scope117, _scope118, _scope119;
            internal NameScope _scope120, _scope121, _scope122, _scope123, _scope124, _scope125, _scope126, _scope127, _scope128, _scope129, _scope130, _scope131;
            internal NameScope _scope132, _scope133, _scope134, _scope135, _scope136, _scope137, _scope138, _scope139, _scope140, _scope141, _scope142, _scope143;
            internal NameScope _scope144, _scope145, _scope146, _scope147, _scope148, _scope149, _scope150, _scope151, _scope152, _scope153, _scope154, _scope155;
            internal NameScope _scope156, _scope157, _scope158, _scope159, _scope160, _scope161, _scope162, _scope163, _scope164, _scope165, _scope166, _scope167;
            internal NameScope _scope168, _scope169, _scope170, _scope171, _scope172, _scope173, _scope174, _scope175, _scope176, _scope177, _scope178, _scope179;
            internal NameScope _scope180, _scope181, _scope182, _scope183, _scope184, _scope185, _scope186, _scope187, _scope188, _scope189, _scope190, _scope191;
            internal NameScope _scope192, _scope193, _scope194, _scope195, _scope196, _scope197, _scope198, _scope199, _scope200, _scope201, _scope202, _scope203;
            internal NameScope _scope204, _scope205, _scope206, _scope207, _scope208, _scope209, _scope210, _scope211, _scope212, _scope213, _scope214, _scope215;
            internal NameScope _scope216, _scope217, _scope218, _scope219, _scope220, _scope221, _scope222, _scope223;

            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetValue(VisualElement.HeightRequestProperty, 48.0);
                grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(55.0)),
                    new ColumnDefinition(new GridLength(55.0)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(200.0)),
                    new ColumnDefinition(new GridLength(150.0)),
                    new ColumnDefinition(new GridLength(100.0))));
                grid.SetValue(VisualElement.BackgroundColorProperty, FindResource("PrimaryWhite"));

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
                dateLabel.SetBinding(Label.TextProperty, new Binding("GeneratedDate", stringFormat: "{0:d}"));
                dateLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                grid.Children.Add(dateLabel);

                var deleteButton = new Button();
                deleteButton.SetValue(Grid.ColumnProperty, 5);
                deleteButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                deleteButton.SetValue(VisualElement.StyleProperty, FindResource("TextButton"));
                deleteButton.SetValue(Button.ImageSourceProperty, ImageSource.FromFile("delete_red.png"));
                deleteButton.SetBinding(Button.CommandProperty, new Binding(
                    "DeleteSingleItemCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(WorklistsViewModel))));
                deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                grid.Children.Add(deleteButton);

                var separator = new BoxView();
                separator.SetValue(Grid.ColumnSpanProperty, 10);
                separator.SetValue(BoxView.ColorProperty, FindResource("TertiaryGray"));
                separator.SetValue(VisualElement.HeightRequestProperty, 1.0);
                separator.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
                grid.Children.Add(separator);

                return grid;
            }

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
