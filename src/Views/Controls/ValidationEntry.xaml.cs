using Microsoft.Maui.Controls;

namespace WorkListTool.Views.Controls
{
    /// <summary>Represents a control used in the worklist tool for entering validated text values.</summary>
    public partial class ValidationEntry : ContentView
    {
        /// <summary>Identifies the Label bindable property.</summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(ValidationEntry));

        /// <summary>Identifies the Text bindable property.</summary>
        public static readonly BindableProperty TextProperty
            = BindableProperty.Create(nameof(Text), typeof(string), typeof(ValidationEntry),
                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>Identifies the Validation bindable property.</summary>
        public static readonly BindableProperty ValidationProperty
            = BindableProperty.Create(nameof(Validation), typeof(string), typeof(ValidationEntry));

       /// <summary>Identifies the IsReadOnly bindable property.</summary>
        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(ValidationEntry), defaultValue: true);

        /// <summary>Identifies the IsValid bindable property.</summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool?), typeof(ValidationEntry), defaultValue: true);

        /// <summary>Initialisation a new instance of the ValidationEntry class.</summary>
        public ValidationEntry()
        {
            // The entry and picker start read-only and valid through the defaults of
            // IsReadOnlyProperty and IsValidProperty, so a binding has to clear IsReadOnly before
            // the user can type.
            InitializeComponent();
        }

        /// <summary>Gets or sets the label of the ValidationEntry.</summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        /// <summary>Gets or sets the text of the ValidationEntry.</summary>
        public string Text
        {
            // Text binds two-way by default, so edits made in the entry flow back to the bound
            // source without declaring a mode in XAML.
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the ValidationEntry is read-only.</summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the text in the ValidationEntry is valid.</summary>
        public bool? IsValid
        {
            // IsValid is nullable, so besides valid and invalid a third state, null, can be bound;
            // the default is true.
            get => (bool?)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        /// <summary>Gets or sets the validation message of the ValidationEntry.</summary>
        public string Validation
        {
            get => (string)GetValue(ValidationProperty);
            set => SetValue(ValidationProperty, value);
        }
    }
}
