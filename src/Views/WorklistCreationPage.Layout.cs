/*
 * Builds the worklist creation page in code: a root grid stacks the info and notification
 * overlays, raised by ZIndex, over a main grid. The main grid's rows hold the header, the title
 * bar, the new-entry inputs, the entries list and the save buttons, all bound by path to the
 * page's binding context. List rows come from a DataTemplate whose LoadTemplate is
 * EntryTemplateLoader.LoadDataTemplate, with the template and the page passed in through
 * parentValues for resource lookup. Each row holds a read-only presentation grid and an edit grid,
 * and IsEditMode triggers decide which one shows. The new-entry row and both row grids take their
 * columns from CreateColumns, so their fields line up column by column.
 */
namespace WorkListTool.Views;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using WorkListTool.ViewModels;
using WorkListTool.ViewModels.Items;
using WorkListTool.Views.Controls;
using WorkListTool.Views.Partials;
using WorkListTool.Views.Popups;

public partial class WorklistCreationPage : ContentPage
{
	/// <summary>
	/// Overlays first, then header, bar, new-entry row, the entries list with its row template, and
	/// the save and cancel buttons.
	/// </summary>
	private void InitializeComponent()
	{
		static object FindResource(string key) => Application.Current!.Resources[key];

		var rootGrid = new Grid();
		var mainGrid = new Grid();

		var entryTemplate = new DataTemplate();
		var entryLoader = new EntryTemplateLoader { parentValues = new object[] { entryTemplate, this } };
		entryTemplate.LoadTemplate = entryLoader.LoadDataTemplate;

		// Overlays
		var infoView = new InfoWorklistCreationView { ZIndex = 100 };
		infoView.SetBinding(VisualElement.IsVisibleProperty, new Binding("InfoViewVisibility"));
		rootGrid.Children.Add(infoView);

		var notificationView = new NotificationView { ZIndex = 101 };
		notificationView.SetBinding(BindableObject.BindingContextProperty, new Binding("NotificationContext"));
		rootGrid.Children.Add(notificationView);

		// Main layout
		mainGrid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto),
			new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto));
		mainGrid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsPopupNotDisplayed"));
		mainGrid.Children.Add(new HeaderView());

		var barGrid = new Grid { Padding = new Thickness(30, 0, 30, 0), HeightRequest = 75, BackgroundColor = (Color)FindResource("PrimaryWhite") };
		Grid.SetRow(barGrid, 1);
		var titles = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
		titles.Children.Add(new Label { Style = (Style)FindResource("Regular14"), Text = "WORKLISTS" });
		titles.Children.Add(new Label { Style = (Style)FindResource("Medium24"), Text = "New worklist" });
		barGrid.Children.Add(titles);
		var helpButton = new Button
		{
			Style = (Style)FindResource("TextButton"),
			Text = "Help",
			ImageSource = ImageSource.FromFile("info.png"),
			ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 8),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center
		};
		helpButton.SetBinding(Button.CommandProperty, new Binding("ShowInfoCommand"));
		barGrid.Children.Add(helpButton);
		mainGrid.Children.Add(barGrid);

		// New-entry row, in the columns of the entry rows
		var newEntryRow = new Grid { ColumnDefinitions = EntryTemplateLoader.CreateColumns(), ColumnSpacing = 5, Margin = new Thickness(16, 16, 16, 0) };
		Grid.SetRow(newEntryRow, 2);

		void AddEntry(int column, string label, string input)
		{
			var entry = new ValidationEntry { Label = label, IsReadOnly = false };
			Grid.SetColumn(entry, column);
			entry.SetBinding(ValidationEntry.TextProperty, new Binding(input + ".Text"));
			entry.SetBinding(ValidationEntry.ValidationProperty, new Binding(input + ".ValidationText"));
			entry.SetBinding(ValidationEntry.IsValidProperty, new Binding(input + ".IsValid"));
			newEntryRow.Children.Add(entry);
		}

		ValidationPicker AddPicker(int column, string label, string items, string input)
		{
			var picker = new ValidationPicker { Label = label };
			Grid.SetColumn(picker, column);
			picker.SetBinding(ValidationPicker.ItemsSourceProperty, new Binding(items));
			picker.SetBinding(ValidationPicker.SelectedItemProperty, new Binding(input + ".Text"));
			picker.SetBinding(ValidationPicker.ValidationProperty, new Binding(input + ".ValidationText"));
			picker.SetBinding(ValidationPicker.IsValidProperty, new Binding(input + ".IsValid"));
			newEntryRow.Children.Add(picker);
			return picker;
		}

		AddEntry(1, "Sample ID", "SampleIdInput");
		AddPicker(2, "Protocol", "AvailableProtocol", "SelectedProtocol");
		AddPicker(3, "IC name", "AvailableIcName", "SelectedIcName")
			.SetBinding(VisualElement.IsEnabledProperty, new Binding("SelectedIcName.IsEnabled"));
		AddPicker(4, "Sample labware type", "AvailableSampleLabware", "SelectedSampleLabware");
		AddEntry(5, "Elution rack ID", "ElutionRackIdInput");
		AddPicker(6, "Elution volume", "AvailableElutionVolume", "SelectedElutionVolume");
		AddPicker(7, "Elution labware type", "AvailableElutionLabware", "SelectedElutionLabware");

		var addButton = new Button
		{
			Style = (Style)FindResource("BlueButton"),
			Text = "ADD",
			ImageSource = ImageSource.FromFile("plus.png"),
			VerticalOptions = LayoutOptions.Center
		};
		Grid.SetColumn(addButton, 8);
		addButton.SetBinding(Button.CommandProperty, new Binding("AddEntryCommand"));
		newEntryRow.Children.Add(addButton);
		mainGrid.Children.Add(newEntryRow);

		// Entries
		var entriesCollection = new CollectionView { ItemTemplate = entryTemplate, Margin = new Thickness(16) };
		Grid.SetRow(entriesCollection, 3);
		entriesCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Entries"));
		mainGrid.Children.Add(entriesCollection);

		// Buttons
		var buttonBar = new HorizontalStackLayout { Spacing = 20, Margin = new Thickness(16), HorizontalOptions = LayoutOptions.End };
		Grid.SetRow(buttonBar, 4);
		var cancelButton = new Button { Style = (Style)FindResource("WhiteButton"), Text = "CANCEL" };
		cancelButton.SetBinding(Button.CommandProperty, new Binding("CancelCommand"));
		buttonBar.Children.Add(cancelButton);
		var saveButton = new Button { Style = (Style)FindResource("WhiteButton"), Text = "SAVE" };
		saveButton.SetBinding(Button.CommandProperty, new Binding("SaveWorklistCommand"));
		saveButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsSaveButtonEnable"));
		buttonBar.Children.Add(saveButton);
		var saveAndExitButton = new Button { Style = (Style)FindResource("BlueButton"), Text = "SAVE & EXIT" };
		saveAndExitButton.SetBinding(Button.CommandProperty, new Binding("SaveWorklistAndExitCommand"));
		buttonBar.Children.Add(saveAndExitButton);
		mainGrid.Children.Add(buttonBar);

		rootGrid.Children.Add(mainGrid);
		Content = rootGrid;
	}

	private sealed partial class EntryTemplateLoader
	{
		/// <summary>
		/// Objects that GetResource searches, in order. Only entries that are VisualElements are
		/// consulted, so of the template and page passed in, only the page's Resources are
		/// searched.
		/// </summary>
		internal object[] parentValues;

		/// <summary>
		/// Plain bindings here use WorklistEntry paths and read the row's item. Bindings made with
		/// CreateViewModelBinding reach the page view model instead.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var entryView = new Grid();
			var presentationView = new Grid();
			var editView = new Grid();

			// The two child grids are registered in a scope owned by this row, so each row's
			// copies can be looked up by name without clashing with other rows.
			INameScope nameScope = new NameScope();
			NameScope.SetNameScope(entryView, nameScope);
			nameScope.RegisterName("SingleEntryPresentation", presentationView);
			presentationView.StyleId = "SingleEntryPresentation";
			nameScope.RegisterName("SingleEntryEditView", editView);
			editView.StyleId = "SingleEntryEditView";

			// Rows start white, then the IsOdd triggers choose white for odd rows and
			// SecondaryGray for the others, which gives alternating stripes.
			entryView.BackgroundColor = (Color)GetResource("PrimaryWhite");
			entryView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsOdd), "True", VisualElement.BackgroundColorProperty, GetResource("PrimaryWhite")));
			entryView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsOdd), "False", VisualElement.BackgroundColorProperty, GetResource("SecondaryGray")));

			// The presentation grid is a fixed 48 units tall, while the edit grid's single row is
			// 96 units tall, so a row grows while it is being edited.
			presentationView.HeightRequest = 48;
			presentationView.ColumnDefinitions = CreateColumns();
			presentationView.ColumnSpacing = 5;
			// Visible only while IsEditMode is false. The edit grid has the reverse pair, so the
			// two views swap as the flag changes.
			presentationView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsEditMode), "False", VisualElement.IsVisibleProperty, true));
			presentationView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsEditMode), "True", VisualElement.IsVisibleProperty, false));

			// Columns 0 to 7 match the new-entry row: the index, then the seven fields. Column 8
			// is kept for the action buttons.
			var indexLabel = CreateLabel(0, nameof(WorklistEntry.Index));
			indexLabel.HorizontalOptions = LayoutOptions.Center;
			presentationView.Children.Add(indexLabel);
			presentationView.Children.Add(CreateLabel(1, nameof(WorklistEntry.SampleID)));
			presentationView.Children.Add(CreateLabel(2, nameof(WorklistEntry.Protocol)));
			presentationView.Children.Add(CreateLabel(3, nameof(WorklistEntry.ICName)));
			presentationView.Children.Add(CreateLabel(4, nameof(WorklistEntry.SampleTubeType)));
			presentationView.Children.Add(CreateLabel(5, nameof(WorklistEntry.ElutionRackID)));
			presentationView.Children.Add(CreateLabel(6, nameof(WorklistEntry.ElutionVolume)));
			presentationView.Children.Add(CreateLabel(7, nameof(WorklistEntry.ElutionLabwareType)));

			// A tap on the row starts editing it; EditEntryCommand takes the entry's Index.
			var editTap = new TapGestureRecognizer();
			// The command is taken from the ancestor WorklistCreationViewModel, not from the row's
			// item.
			editTap.SetBinding(TapGestureRecognizer.CommandProperty, CreateViewModelBinding("EditEntryCommand"));
			editTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(WorklistEntry.Index)));
			presentationView.GestureRecognizers.Add(editTap);

			// Copy and delete sit in the fixed 170-unit column 8. Through CreateCommandButton,
			// both pass the whole entry as their parameter.
			var entryActions = new HorizontalStackLayout();
			Grid.SetColumn(entryActions, 8);
			var copyButton = CreateCommandButton("TextButton", "copy_small.png", "CopyEntryCommand");
			copyButton.VerticalOptions = LayoutOptions.Center;
			entryActions.Children.Add(copyButton);
			var deleteButton = CreateCommandButton("TextButton", "delete_red.png", "DeleteEntryCommand");
			deleteButton.VerticalOptions = LayoutOptions.Center;
			entryActions.Children.Add(deleteButton);
			presentationView.Children.Add(entryActions);

			// A one-unit rule pinned to the bottom of the row and spanning its columns, so it
			// draws as a full-width divider.
			var separator = new BoxView
			{
				Color = (Color)GetResource("TertiaryGray"),
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumnSpan(separator, 10);
			presentationView.Children.Add(separator);
			entryView.Children.Add(presentationView);

			// The edit inputs bind to view-model properties such as SampleIdEdited rather than to
			// the entry. Every row's edit grid therefore shares one set of edited values, shown
			// only where IsEditMode is true.
			editView.RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(96)));
			editView.ColumnDefinitions = CreateColumns();
			editView.ColumnSpacing = 5;
			editView.VerticalOptions = LayoutOptions.Start;
			editView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsEditMode), "False", VisualElement.IsVisibleProperty, false));
			editView.Triggers.Add(CreateTrigger(nameof(WorklistEntry.IsEditMode), "True", VisualElement.IsVisibleProperty, true));

			var sampleIdEntry = new ValidationEntry();
			Grid.SetColumn(sampleIdEntry, 1);
			sampleIdEntry.SetValue(ValidationEntry.IsReadOnlyProperty, false);
			sampleIdEntry.SetBinding(ValidationEntry.TextProperty, CreateViewModelBinding("SampleIdEdited"));
			sampleIdEntry.SetBinding(ValidationEntry.ValidationProperty, CreateViewModelBinding("SampleIdEditedValidation"));
			sampleIdEntry.SetBinding(ValidationEntry.IsValidProperty, CreateViewModelBinding("SampleIdEditedIsValid"));
			editView.Children.Add(sampleIdEntry);

			var protocolPicker = new ValidationPicker();
			Grid.SetColumn(protocolPicker, 2);
			protocolPicker.SetBinding(ValidationPicker.ItemsSourceProperty, CreateViewModelBinding("AvailableProtocol"));
			protocolPicker.SetBinding(ValidationPicker.SelectedItemProperty, CreateViewModelBinding("ProtocolEdited"));
			protocolPicker.SetBinding(ValidationPicker.ValidationProperty, CreateViewModelBinding("ProtocolEditedValidation"));
			protocolPicker.SetBinding(ValidationPicker.IsValidProperty, CreateViewModelBinding("ProtocolEditedIsValid"));
			editView.Children.Add(protocolPicker);

			var icNamePicker = new ValidationPicker();
			Grid.SetColumn(icNamePicker, 3);
			// The view model can disable this picker through IsICNameEditedEnabled, as
			// SelectedIcName.IsEnabled does for the new-entry row.
			icNamePicker.SetBinding(VisualElement.IsEnabledProperty, CreateViewModelBinding("IsICNameEditedEnabled"));
			icNamePicker.SetBinding(ValidationPicker.ItemsSourceProperty, CreateViewModelBinding("AvailableIcName"));
			icNamePicker.SetBinding(ValidationPicker.SelectedItemProperty, CreateViewModelBinding("IcNameEdited"));
			icNamePicker.SetBinding(ValidationPicker.ValidationProperty, CreateViewModelBinding("IcNameEditedValidation"));
			icNamePicker.SetBinding(ValidationPicker.IsValidProperty, CreateViewModelBinding("IcNameEditedIsValid"));
			editView.Children.Add(icNamePicker);

			// Only sample ID, protocol and IC name bind validation text and state. The remaining
			// edit inputs bind just their values.
			var sampleLabwarePicker = new ValidationPicker();
			Grid.SetColumn(sampleLabwarePicker, 4);
			sampleLabwarePicker.SetBinding(ValidationPicker.ItemsSourceProperty, CreateViewModelBinding("AvailableSampleLabware"));
			sampleLabwarePicker.SetBinding(ValidationPicker.SelectedItemProperty, CreateViewModelBinding("SampleTubeTypeEdited"));
			editView.Children.Add(sampleLabwarePicker);

			var elutionRackIdEntry = new ValidationEntry();
			Grid.SetColumn(elutionRackIdEntry, 5);
			elutionRackIdEntry.SetValue(ValidationEntry.IsReadOnlyProperty, false);
			elutionRackIdEntry.SetBinding(ValidationEntry.TextProperty, CreateViewModelBinding("ElutionRackIdEdited"));
			editView.Children.Add(elutionRackIdEntry);

			var elutionVolumePicker = new ValidationPicker();
			Grid.SetColumn(elutionVolumePicker, 6);
			elutionVolumePicker.SetBinding(ValidationPicker.ItemsSourceProperty, CreateViewModelBinding("AvailableElutionVolume"));
			elutionVolumePicker.SetBinding(ValidationPicker.SelectedItemProperty, CreateViewModelBinding("ElutionVolumeEdited"));
			editView.Children.Add(elutionVolumePicker);

			var elutionLabwarePicker = new ValidationPicker();
			Grid.SetColumn(elutionLabwarePicker, 7);
			elutionLabwarePicker.SetBinding(ValidationPicker.ItemsSourceProperty, CreateViewModelBinding("AvailableElutionLabware"));
			elutionLabwarePicker.SetBinding(ValidationPicker.SelectedItemProperty, CreateViewModelBinding("ElutionLabwareTypeEdited"));
			editView.Children.Add(elutionLabwarePicker);

			var editActions = new HorizontalStackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 10,
				Margin = new Thickness(0, 8, 0, 0)
			};
			// Cancel and accept take column 8, as copy and delete do in the presentation view, and
			// they also pass the entry itself as the parameter.
			Grid.SetColumn(editActions, 8);
			editActions.Children.Add(CreateCommandButton("WhiteButton", "cancel.png", "AbandonEditEntryCommand"));
			editActions.Children.Add(CreateCommandButton("BlueButton", "accept.png", "ApproveEditEntryCommand"));
			editView.Children.Add(editActions);
			entryView.Children.Add(editView);

			return entryView;
		}

		/// <summary>
		/// Lookup goes through parentValues first, in their order, and only then falls back to
		/// application resources.
		/// </summary>
		private object GetResource(string key)
		{
			// A parent counts only if it is a VisualElement whose Resources contain the key. The
			// first match wins, so a page resource hides an application resource with the same
			// key.
			foreach (var parent in parentValues)
			{
				if (parent is VisualElement provider && provider.Resources.TryGetValue(key, out var value))
				{
					return value;
				}
			}
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
			{
				return applicationValue;
			}
			// Reached when neither the parents nor the application hold the key, including when
			// Application.Current is null, so the row cannot be built.
			throw new XamlParseException($"StaticResource not found for key {key}");
		}

		private static DataTrigger CreateTrigger(string path, string value, BindableProperty property, object setterValue)
		{
			// The target type is Grid, so these triggers fit only Grids, and every caller here
			// attaches them to a row, presentation or edit grid. The setter applies while the
			// bound value matches Value and reverts otherwise.
			var trigger = new DataTrigger(typeof(Grid))
			{
				Binding = new Binding(path),
				Value = value
			};
			trigger.Setters.Add(new Setter { Property = property, Value = setterValue });
			return trigger;
		}

		/// <summary>
		/// Eight star columns weighted 5, 25, 30, 15, 30, 20, 25 and 30 (sum 180) share what is
		/// left after the fixed 170-unit column and the gaps. With ColumnSpacing 5, the nine
		/// columns have eight gaps totalling 40. A 1290-wide grid leaves 1290 - 170 - 40 = 1080, so
		/// a weight-30 column gets 1080 * 30 / 180 = 180. A new collection is returned on each
		/// call, so each grid gets its own definitions.
		/// </summary>
		internal static ColumnDefinitionCollection CreateColumns()
		{
			return new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(5, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(25, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(30, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(15, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(30, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(20, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(25, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(30, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(170)));
		}

		private Label CreateLabel(int column, string path)
		{
			var label = new Label();
			Grid.SetColumn(label, column);
			// The Regular17 style is looked up through GetResource, so a page resource with that
			// key takes precedence over the application's.
			label.Style = (Style)GetResource("Regular17");
			label.VerticalOptions = LayoutOptions.Center;
			label.SetBinding(Label.TextProperty, new Binding(path));
			return label;
		}

		private Button CreateCommandButton(string styleKey, string image, string commandPath)
		{
			var button = new Button
			{
				Style = (Style)GetResource(styleKey),
				ImageSource = ImageSource.FromFile(image)
			};
			// The command comes from the page view model, while the parameter "." is the row's own
			// binding context. This lets one command act on whichever entry's button was pressed.
			button.SetBinding(Button.CommandProperty, CreateViewModelBinding(commandPath));
			button.SetBinding(Button.CommandParameterProperty, new Binding("."));
			return button;
		}

		private static Binding CreateViewModelBinding(string path)
		{
			// The binding walks up to the first ancestor whose BindingContext is a
			// WorklistCreationViewModel and binds against that context. Until the row sits under
			// the page, the binding has no source.
			return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(WorklistCreationViewModel)));
		}
	}
}
