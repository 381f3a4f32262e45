/*
 * One text input with its own validation state. Editing the text clears any earlier validation
 * message and then runs the optional callback given at construction, so an owner can react to each
 * edit.
 */
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels.Items;

public class WorklistEntryInput : BaseItem
{
    private readonly Action _additionalActionOnSet;
    private bool _isEnabled;


    private bool _isValid;
    private string _text;
    private string _validationText;

    public WorklistEntryInput(Action additionalActionOnSet = null)
    {
        _additionalActionOnSet = additionalActionOnSet;
    }

    public string Text
    {
        get => _text;
        set
        {
            ClearValidation();
            SetProperty(ref _text, value);
            // The callback runs on every assignment, even when SetProperty found the value
            // unchanged.
            _additionalActionOnSet?.Invoke();
        }
    }

    public string ValidationText
    {
        get => _validationText;
        set => SetProperty(ref _validationText, value);
    }

    public bool IsValid
    {
        get => _isValid;
        set => SetProperty(ref _isValid, value);
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    public bool IsEmpty => string.IsNullOrEmpty(Text);

    public void ClearValidation()
    {
        ValidationText = string.Empty;
        IsValid = true;
    }

    public void ClearInput()
    {
        ClearValidation();
        // Setting Text to null also triggers the callback, so clearing an input reaches the owner
        // like an edit.
        Text = null;
    }
}
