/*
 * Chooses the keyboard status icon from two bound booleans: the hotkey state in values[0] and the
 * caps-lock state in values[1].
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace _soldeLin.Converters
{
    internal class HotkeyStatusIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? onHotKey = values[0] as bool?;
            bool? capsLocked = values[1] as bool?;

            // True with caps lock gives the blue keyboard and true without it the red one. False
            // gives the hotkeys image, and a null or non-bool first value also gives red.
            if (onHotKey == true) // OnHotkey
            {
                return capsLocked == true ? App.Current.TryFindResource("imgKeyboardBlue") : App.Current.TryFindResource("imgKeyboardRed");
            }
            else
            {
                return onHotKey == false ? App.Current.TryFindResource("imgHotKeys") : App.Current.TryFindResource("imgKeyboardRed");
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
