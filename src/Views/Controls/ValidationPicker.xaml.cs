using System.Collections;

using Microsoft.Maui.Controls;

namespace WorkListTool.Views.Controls
{
    /// <summary>Represents a picker control with validation capabilities.</summary>
    public partial class ValidationPicker : ContentView
    {
        /// <summary>Identifies the Label bindable property.</summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(ValidationPicker));

        /// <summary>Identifies the Validation bindable property.</summary>
        public static readonly BindableProperty ValidationProperty =
            BindableProperty.Create(nameof(Validation), typeof(string), typeof(ValidationPicker));

        /// <summary>Identifies the IsReadOnly bindable property.</summary>
        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(ValidationPicker), defaultValue: true);

        /// <summary>Identifies the IsValid bindable property.</summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool?), typeof(ValidationPicker), defaultValue: true);

        /// <summary>Identifies the ItemsSource bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ValidationPicker));

        /// <summary>Identifies the SelectedItem bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ValidationPicker), null, BindingMode.TwoWay);

        /// <summary>Initialisation a new instance of the ValidationPicker class.</summary>
        public ValidationPicker()
        {
            // ReadOnly and valid are the defaults here too, as in ValidationEntry, so a picker
            // with no bindings shows no validation message and cannot be changed.
            InitializeComponent();
        }

        /// <summary>Gets or sets the selected item in the ValidationPicker.</summary>
        public object SelectedItem
        {
            // SelectedItem is the only two-way property of the picker, so a choice made by the
            // user reaches the bound source; ItemsSource and the others flow one way only.
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>Gets or sets the items source for the ValidationPicker.</summary>
        public IEnumerable ItemsSource
        {
            // ItemsSource is a plain IEnumerable, so any collection can be bound; the items are
            // not checked here.
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the label of the ValidationPicker.</summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the ValidationPicker is read-only.</summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the ValidationPicker is valid.</summary>
        public bool? IsValid
        {
            // A null value is a separate state from false, because the property type is bool? with
            // a default of true.
            get => (bool?)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        /// <summary>Gets or sets the validation message for the ValidationPicker.</summary>
        public string Validation
        {
            get => (string)GetValue(ValidationProperty);
            set => SetValue(ValidationProperty, value);
        }
    }
}
