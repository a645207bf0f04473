/*
 * Builds an auto-answer tooltip from two bound values, a do-not-disturb flag and an auto-answer
 * code, and returns a localized string taken from application resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    public class AutoAnswerToolTipConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var dndStatus = value[0] as bool?;
                var autoAnswerStatus = value[1] as int?;

                // If either value is missing or of the wrong type, the result is the DNDOff text.
                // DND being on overrides any code. Otherwise only code 2 gives AutoAnswer, so
                // (false, 1) gives DNDOff.
                if (!dndStatus.HasValue || !autoAnswerStatus.HasValue)
                    return Application.Current.TryFindResource("DNDOff").ToString();
                if (dndStatus == true)
                    return Application.Current.TryFindResource("DNDOn").ToString();

                return autoAnswerStatus == 2
                    ? Application.Current.TryFindResource("AutoAnswer").ToString()
                    : Application.Current.TryFindResource("DNDOff").ToString();
            }
            catch (Exception e)
            {
                // Any exception is logged, including a bad index or ToString on a resource that
                // was not found, and the method then returns an empty string.
                Log.Error("Error occurred when converting auto answer value to tool tip");
                Log.Exception(e);
            }
            
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
