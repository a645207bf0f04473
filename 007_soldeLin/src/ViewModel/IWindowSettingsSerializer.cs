/*
 * Declares saving and restoring the settings of a WPF Window.
 */
using System.Windows;

namespace _soldeLin.ViewModel
{
    public interface IWindowSettingsSerializer
    {
        void Save(Window window);
        void Restore(Window window);
    }
}
