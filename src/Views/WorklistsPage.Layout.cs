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
        /// <summary>
        /// Both panels register in the name scope so the IsAnyItem triggers can toggle them by
        /// TargetName.
        /// </summary>
        private void InitializeComponent()
        {
            static object FindResource(string key) => Application.Current!.Resources[key];

            var nameScope = (NameScope)(NameScope.GetNameScope(this) ?? new NameScope());
            NameScope.SetNameScope(this, nameScope);

            var rootGrid = new Grid();
            var mainGrid = new Grid();
            var contentGrid = new Grid();

            var noWorklistToDisplay = new VerticalStackLayout();
            ((INameScope)nameScope).RegisterName("NoWorklistToDisplay", noWorklistToDisplay);
            if (noWorklistToDisplay.StyleId == null)
                noWorklistToDisplay.StyleId = "NoWorklistToDisplay";

            var displayingWorklists = new Grid();
            ((INameScope)nameScope).RegisterName("DisplayingWorklists", displayingWorklists);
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
            var worklistItemLoader = new WorklistItemTemplateLoader
            {
                _scope0 = nameScope,
                _scope1 = nameScope,
                _scope2 = nameScope,
                _scope3 = nameScope,
                _scope4 = nameScope,
                _scope5 = nameScope,
                _scope6 = nameScope,
                _scope7 = nameScope,
                _scope8 = nameScope,
                _scope9 = nameScope,
                _scope10 = nameScope,
                _scope11 = nameScope,
                _scope12 = nameScope,
                _scope13 = nameScope,
                _scope14 = nameScope,
                _scope15 = nameScope,
                _scope16 = nameScope,
                _scope17 = nameScope,
                _scope18 = nameScope,
                _scope19 = nameScope,
                _scope20 = nameScope,
                _scope21 = nameScope,
                _scope22 = nameScope,
                _scope23 = nameScope,
                _scope24 = nameScope,
                _scope25 = nameScope,
                _scope26 = nameScope,
                _scope27 = nameScope,
                _scope28 = nameScope,
                _scope29 = nameScope,
                _scope30 = nameScope,
                _scope31 = nameScope,
                _scope32 = nameScope,
                _scope33 = nameScope,
                _scope34 = nameScope,
                _scope35 = nameScope,
                _scope36 = nameScope,
                _scope37 = nameScope,
                _scope38 = nameScope,
                _scope39 = nameScope,
                _scope40 = nameScope,
                _scope41 = nameScope,
                _scope42 = nameScope,
                _scope43 = nameScope,
                _scope44 = nameScope,
                _scope45 = nameScope,
                _scope46 = nameScope,
                _scope47 = nameScope,
                _scope48 = nameScope,
                _scope49 = nameScope,
                _scope50 = nameScope,
                _scope51 = nameScope,
                _scope52 = nameScope,
                _scope53 = nameScope,
                _scope54 = nameScope,
                _scope55 = nameScope,
                _scope56 = nameScope,
                _scope57 = nameScope,
                _scope58 = nameScope,
                _scope59 = nameScope,
                _scope60 = nameScope,
                _scope61 = nameScope,
                _scope62 = nameScope,
                _scope63 = nameScope,
                _scope64 = nameScope,
                _scope65 = nameScope,
                _scope66 = nameScope,
                _scope67 = nameScope,
                _scope68 = nameScope,
                _scope69 = nameScope,
                _scope70 = nameScope,
                _scope71 = nameScope,
                _scope72 = nameScope,
                _scope73 = nameScope,
                _scope74 = nameScope,
                _scope75 = nameScope,
                _scope76 = nameScope,
                _scope77 = nameScope,
                _scope78 = nameScope,
                _scope79 = nameScope,
                _scope80 = nameScope,
                _scope81 = nameScope,
                _scope82 = nameScope,
                _scope83 = nameScope,
                _scope84 = nameScope,
                _scope85 = nameScope,
                _scope86 = nameScope,
                _scope87 = nameScope,
                _scope88 = nameScope,
                _scope89 = nameScope,
                _scope90 = nameScope,
                _scope91 = nameScope,
                _scope92 = nameScope,
                _scope93 = nameScope,
                _scope94 = nameScope,
                _scope95 = nameScope,
                _scope96 = nameScope,
                _scope97 = nameScope,
                _scope98 = nameScope,
                _scope99 = nameScope,
                _scope100 = nameScope,
                _scope101 = nameScope,
                _scope102 = nameScope,
                _scope103 = nameScope,
                _scope104 = nameScope,
                _scope105 = nameScope,
                _scope106 = nameScope,
                _scope107 = nameScope,
                _scope108 = nameScope,
                _scope109 = nameScope,
                _scope110 = nameScope,
                _scope111 = nameScope,
                _scope112 = nameScope,
                _scope113 = nameScope,
                _scope114 = nameScope,
                _scope115 = nameScope,
                _scope116 = nameScope,
                _scope117 = nameScope,
                _scope118 = nameScope,
                _scope119 = nameScope,
                _scope120 = nameScope,
                _scope121 = nameScope,
                _scope122 = nameScope,
                _scope123 = nameScope,
                _scope124 = nameScope,
                _scope125 = nameScope,
                _scope126 = nameScope,
                _scope127 = nameScope,
                _scope128 = nameScope,
                _scope129 = nameScope,
                _scope130 = nameScope,
                _scope131 = nameScope,
                _scope132 = nameScope,
                _scope133 = nameScope,
                _scope134 = nameScope,
                _scope135 = nameScope,
                _scope136 = nameScope,
                _scope137 = nameScope,
                _scope138 = nameScope,
                _scope139 = nameScope,
                _scope140 = nameScope,
                _scope141 = nameScope,
                _scope142 = nameScope,
                _scope143 = nameScope,
                _scope144 = nameScope,
                _scope145 = nameScope,
                _scope146 = nameScope,
                _scope147 = nameScope,
                _scope148 = nameScope,
                _scope149 = nameScope,
                _scope150 = nameScope,
                _scope151 = nameScope,
                _scope152 = nameScope,
                _scope153 = nameScope,
                _scope154 = nameScope,
                _scope155 = nameScope,
                _scope156 = nameScope,
                _scope157 = nameScope,
                _scope158 = nameScope,
                _scope159 = nameScope,
                _scope160 = nameScope,
                _scope161 = nameScope,
                _scope162 = nameScope,
                _scope163 = nameScope,
                _scope164 = nameScope,
                _scope165 = nameScope,
                _scope166 = nameScope,
                _scope167 = nameScope,
                _scope168 = nameScope,
                _scope169 = nameScope,
                _scope170 = nameScope,
                _scope171 = nameScope,
                _scope172 = nameScope,
                _scope173 = nameScope,
                _scope174 = nameScope,
                _scope175 = nameScope,
                _scope176 = nameScope,
                _scope177 = nameScope,
                _scope178 = nameScope,
                _scope179 = nameScope,
                _scope180 = nameScope,
                _scope181 = nameScope,
                _scope182 = nameScope,
                _scope183 = nameScope,
                _scope184 = nameScope,
                _scope185 = nameScope,
                _scope186 = nameScope,
                _scope187 = nameScope,
                _scope188 = nameScope,
                _scope189 = nameScope,
                _scope190 = nameScope,
                _scope191 = nameScope,
                _scope192 = nameScope,
                _scope193 = nameScope,
                _scope194 = nameScope,
                _scope195 = nameScope,
                _scope196 = nameScope,
                _scope197 = nameScope,
                _scope198 = nameScope,
                _scope199 = nameScope,
                _scope200 = nameScope,
                _scope201 = nameScope,
                _scope202 = nameScope,
                _scope203 = nameScope,
                _scope204 = nameScope,
                _scope205 = nameScope,
                _scope206 = nameScope,
                _scope207 = nameScope,
                _scope208 = nameScope,
                _scope209 = nameScope,
                _scope210 = nameScope,
                _scope211 = nameScope,
                _scope212 = nameScope,
                _scope213 = nameScope,
                _scope214 = nameScope,
                _scope215 = nameScope,
                _scope216 = nameScope,
                _scope217 = nameScope,
                _scope218 = nameScope,
                _scope219 = nameScope,
                _scope220 = nameScope,
                _scope221 = nameScope,
                _scope222 = nameScope,
                _scope223 = nameScope,
            };
            worklistItemLoader.parentValues = new object[] { worklistItemTemplate, this };
            worklistItemLoader.root = this;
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

            var configurationAlertView = new Notification2View();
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
