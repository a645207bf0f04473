using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.Interfaces
{
    /// <summary>
    /// Base of the view models that notify property changes: OnPropertyChanged(string),
    /// OnPropertyChanged(() => X) and SetField, raised on the application dispatcher, as
    /// ViewModelBase does.
    /// </summary>
    public class BaseNotifyPropertyChanged : ViewModelBase
    {
    }
}
