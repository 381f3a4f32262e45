/*
 * Base for view-model items that tell bindings when a property changes. Subclasses route their
 * setters through SetProperty, which raises PropertyChanged only when the new value differs from
 * the old one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WorkListTool.ViewModels.Bases;

public class BaseItem : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    public void RefreshAllProperties()
    {
        // An empty property name tells listeners that every property may have changed.
        OnPropertyChanged(string.Empty);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetProperty<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(backingField, value))
            return false;

        backingField = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
