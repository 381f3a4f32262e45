/*
 * Builds the page tree in code; data triggers on IsAnyItem switch between the empty-state panel
 * and the paged worklist table.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using WorkListTool.Converters;
using WorkListTool.Views.Partials;
using WorkListTool.Views.Popups;

namespace WorkListTool.Views
{
    public partial class WorklistsPage : ContentPage
    {
        private void InitializeComponent()
        {
            static object FindResource(string key) => Application.Current!.Resources[key];

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            var rootGrid = new Grid();
            var mainGrid = new Grid();
            var contentGrid = new Grid();

            var noWorklistToDisplay = new VerticalStackLayout();
            nameScope.RegisterName("NoWorklistToDisplay", noWorklistToDisplay);
            if (noWorklistToDisplay.StyleId == null)
                noWorklistToDisplay.StyleId = "NoWorklistToDisplay";

            var displayingWorklists = new Grid();
            nameScope.RegisterName("DisplayingWorklists", displayingWorklists);
            if (displayingWorklists.StyleId == null)
                displayingWorklists.StyleId = "DisplayingWorklists";

            NoWorklistToDisplay = noWorklistToDisplay;
            DisplayingWorklists = displayingWorklists;

            var leftPageArrowSelector = new BoolToImageConverter
            {
                TrueImage = ImageSource.FromFile("left_blue.png"),
                FalseImage = ImageSource.FromFile("left_gray.png")
            };
            var rightPageArrowSelector = new BoolToImageConverter
            {
                TrueImage = ImageSource.FromFile("right_blue.png"),
                FalseImage = ImageSource.FromFile("right_gray.png")
            };
            var pageResources = new ResourceDictionary();
            pageResources.Add("LeftPageArrowSelector", leftPageArrowSelector);
            pageResources.Add("RightPageArrowSelector", rightPageArrowSelector);
            Resources.Add(pageResources);

            var worklistItemTemplate = new DataTemplate();
            var worklistItemLoader = new WorklistItemTemplateLoader();
            worklistItemTemplate.LoadTemplate = worklistItemLoader.LoadDataTemplate;
            Resources.Add("WorklistItemTemplate", worklistItemTemplate);

            // Overlays
            var infoWorklistView = new InfoWorklistView { ZIndex = 100 };
            infoWorklistView.SetBinding(VisualElement.IsVisibleProperty, new Binding("InfoViewVisibility"));
            rootGrid.Children.Add(infoWorklistView);

            var notificationView = new NotificationView { ZIndex = 101 };
            notificationView.SetBinding(BindableObject.BindingContextProperty, new Binding("NotificationContext"));
            rootGrid.Children.Add(notificationView);

            // Main layout
            mainGrid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star));
            mainGrid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsPopupNotDisplayed"));

            var headerView = new HeaderView();
            Grid.SetRow(headerView, 0);
            mainGrid.Children.Add(headerView);

            var worklistBarView = new WorklistBarView();
            Grid.SetRow(worklistBarView, 1);
            mainGrid.Children.Add(worklistBarView);

            Grid.SetRow(contentGrid, 2);
            contentGrid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star));

            var configurationAlertView = new ConfigurationAlertView();
            configurationAlertView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsConfigurationAlertVisible"));
            contentGrid.Children.Add(configurationAlertView);

            // Empty state
            Grid.SetRow(noWorklistToDisplay, 1);
            noWorklistToDisplay.Spacing = 10;
            noWorklistToDisplay.IsVisible = false;
            noWorklistToDisplay.VerticalOptions = LayoutOptions.Center;
            noWorklistToDisplay.HorizontalOptions = LayoutOptions.Center;
            noWorklistToDisplay.Triggers.Add(new DataTrigger(typeof(VerticalStackLayout))
            {
                Binding = new Binding("IsAnyItem"),
                Value = "False",
                Setters =
                {
                    new Setter { TargetName = "NoWorklistToDisplay", Property = VisualElement.IsVisibleProperty, Value = true },
                    new Setter { TargetName = "DisplayingWorklists", Property = VisualElement.IsVisibleProperty, Value = false },
                }
            });

            var bookImage = new Image
            {
                Source = ImageSource.FromFile("book.png"),
                HeightRequest = 128,
                WidthRequest = 128,
                Margin = new Thickness(20)
            };
            noWorklistToDisplay.Children.Add(bookImage);

            var noWorklistsLabel = new Label
            {
                Style = (Style)FindResource("Regular30"),
                Text = "No worklists available yet"
            };
            noWorklistToDisplay.Children.Add(noWorklistsLabel);

            var createFirstWorklistLabel = new Label
            {
                Text = "Create your first worklist to automate sample processing in your workflow"
            };
            noWorklistToDisplay.Children.Add(createFirstWorklistLabel);

            var createWorklistButton = new Button
            {
                Style = (Style)FindResource("BlueButton")
            };
            createWorklistButton.SetBinding(Button.CommandProperty, new Binding("GoToWorklistCreationPageCommand"));
            createWorklistButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAllConfigDirValid"));
            createWorklistButton.ImageSource = ImageSource.FromFile("plus.png");
            createWorklistButton.Text = "CREATE NEW WORKLIST";
            noWorklistToDisplay.Children.Add(createWorklistButton);

            contentGrid.Children.Add(noWorklistToDisplay);

            // Worklist table
            displayingWorklists.RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(56)), new RowDefinition(GridLength.Star), new RowDefinition(new GridLength(64)), new RowDefinition(new GridLength(56)));
            Grid.SetRow(displayingWorklists, 1);
            displayingWorklists.Margin = new Thickness(16);
            displayingWorklists.SetValue(VisualElement.BackgroundProperty, FindResource("PrimaryWhite"));
            displayingWorklists.Triggers.Add(new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("IsAnyItem"),
                Value = "True",
                Setters =
                {
                    new Setter { TargetName = "NoWorklistToDisplay", Property = VisualElement.IsVisibleProperty, Value = false },
                    new Setter { TargetName = "DisplayingWorklists", Property = VisualElement.IsVisibleProperty, Value = true },
                }
            });

            var headerGrid = new Grid();
            headerGrid.ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(new GridLength(55)), new ColumnDefinition(new GridLength(55)), new ColumnDefinition(GridLength.Star), new ColumnDefinition(new GridLength(200)), new ColumnDefinition(new GridLength(150)), new ColumnDefinition(new GridLength(100)));

            var numberLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "#"
            };
            Grid.SetColumn(numberLabel, 0);
            headerGrid.Children.Add(numberLabel);

            var selectAllCheckBox = new CheckBox
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(selectAllCheckBox, 1);
            selectAllCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("SelectAll", BindingMode.TwoWay));
            headerGrid.Children.Add(selectAllCheckBox);

            var nameHeader = new HorizontalStackLayout();
            Grid.SetColumn(nameHeader, 2);
            var nameLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "Worklist name"
            };
            nameHeader.Children.Add(nameLabel);
            var nameSortButton = new Button
            {
                Style = (Style)FindResource("TextButton")
            };
            nameSortButton.SetBinding(Button.ImageSourceProperty, new Binding("NameSortImage"));
            nameSortButton.SetBinding(Button.CommandProperty, new Binding("SortCommand"));
            nameSortButton.CommandParameter = "name";
            nameSortButton.VerticalOptions = LayoutOptions.Center;
            nameHeader.Children.Add(nameSortButton);
            headerGrid.Children.Add(nameHeader);

            var countHeader = new HorizontalStackLayout();
            Grid.SetColumn(countHeader, 3);
            var countLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "No. of worklist entries"
            };
            countHeader.Children.Add(countLabel);
            var countSortButton = new Button
            {
                Style = (Style)FindResource("TextButton")
            };
            countSortButton.SetBinding(Button.ImageSourceProperty, new Binding("CountSortImage"));
            countSortButton.SetBinding(Button.CommandProperty, new Binding("SortCommand"));
            countSortButton.CommandParameter = "count";
            countSortButton.VerticalOptions = LayoutOptions.Center;
            countHeader.Children.Add(countSortButton);
            headerGrid.Children.Add(countHeader);

            var dateHeader = new HorizontalStackLayout();
            Grid.SetColumn(dateHeader, 4);
            var dateLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "Generated date"
            };
            dateHeader.Children.Add(dateLabel);
            var dateSortButton = new Button
            {
                Style = (Style)FindResource("TextButton")
            };
            dateSortButton.SetBinding(Button.ImageSourceProperty, new Binding("DateSortImage"));
            dateSortButton.SetBinding(Button.CommandProperty, new Binding("SortCommand"));
            dateSortButton.CommandParameter = "date";
            dateSortButton.VerticalOptions = LayoutOptions.Center;
            dateHeader.Children.Add(dateSortButton);
            headerGrid.Children.Add(dateHeader);

            var headerSeparator = new BoxView();
            Grid.SetColumnSpan(headerSeparator, 100);
            headerSeparator.Color = (Color)FindResource("TertiaryGray");
            headerSeparator.HeightRequest = 1;
            headerSeparator.VerticalOptions = LayoutOptions.End;
            headerGrid.Children.Add(headerSeparator);

            displayingWorklists.Children.Add(headerGrid);

            var worklistCollection = new CollectionView();
            Grid.SetRow(worklistCollection, 1);
            worklistCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("PagedItems", BindingMode.TwoWay));
            worklistCollection.ItemTemplate = worklistItemTemplate;
            worklistCollection.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
            displayingWorklists.Children.Add(worklistCollection);

            var worklistInfoLabel = new Label();
            Grid.SetRow(worklistInfoLabel, 2);
            worklistInfoLabel.SetBinding(Label.TextProperty, new Binding("WorklistInfo"));
            worklistInfoLabel.HorizontalOptions = LayoutOptions.Start;
            worklistInfoLabel.Margin = new Thickness(12, 0, 0, 0);
            worklistInfoLabel.VerticalOptions = LayoutOptions.Center;
            displayingWorklists.Children.Add(worklistInfoLabel);

            var pagingBar = new HorizontalStackLayout();
            Grid.SetRow(pagingBar, 2);
            pagingBar.Spacing = 10;
            pagingBar.Margin = new Thickness(0, 0, 12, 0);
            pagingBar.HorizontalOptions = LayoutOptions.End;

            var pageInfoLabel = new Label();
            pageInfoLabel.SetBinding(Label.TextProperty, new Binding("PageInfo"));
            pageInfoLabel.VerticalOptions = LayoutOptions.Center;
            pagingBar.Children.Add(pageInfoLabel);

            var previousPageButton = new Button
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("WhiteButton")
            };
            previousPageButton.SetBinding(Button.ImageSourceProperty, new Binding("CanGoPrevious", converter: leftPageArrowSelector));
            previousPageButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("CanGoPrevious"));
            previousPageButton.SetBinding(Button.CommandProperty, new Binding("PrevPageCommand"));
            pagingBar.Children.Add(previousPageButton);

            var nextPageButton = new Button
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("WhiteButton")
            };
            nextPageButton.SetBinding(Button.ImageSourceProperty, new Binding("CanGoNext", converter: rightPageArrowSelector));
            nextPageButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("CanGoNext"));
            nextPageButton.SetBinding(Button.CommandProperty, new Binding("NextPageCommand"));
            pagingBar.Children.Add(nextPageButton);

            displayingWorklists.Children.Add(pagingBar);

            var footerGrid = new Grid();
            Grid.SetRow(footerGrid, 3);
            footerGrid.BackgroundColor = (Color)FindResource("PrimaryGray");
            footerGrid.VerticalOptions = LayoutOptions.End;

            var deleteSelectedButton = new Button
            {
                Style = (Style)FindResource("WhiteButton"),
                Text = "DELETE SELECTED"
            };
            deleteSelectedButton.SetBinding(Button.CommandProperty, new Binding("ShowDeletePopupCommand"));
            deleteSelectedButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("DeleteButtonEnabled"));
            deleteSelectedButton.ImageSource = ImageSource.FromFile("delete_gray.png");
            deleteSelectedButton.ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 8);
            deleteSelectedButton.HorizontalOptions = LayoutOptions.End;
            deleteSelectedButton.VerticalOptions = LayoutOptions.End;
            footerGrid.Children.Add(deleteSelectedButton);

            displayingWorklists.Children.Add(footerGrid);

            contentGrid.Children.Add(displayingWorklists);
            mainGrid.Children.Add(contentGrid);
            rootGrid.Children.Add(mainGrid);

            Content = rootGrid;
        }
    }
}
