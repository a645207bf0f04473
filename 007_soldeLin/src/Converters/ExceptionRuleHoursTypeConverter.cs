/*
 * Turns the hours type of an exception rule into its localized display text, looking each label up
 * in the application resources by a fixed key for each enum member.
 */
using System;
using System.Windows.Data;
using MyPhone.Notifications;
using System.Windows;

namespace _soldeLin.Converters
{
    public class ExceptionRuleHoursTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null binds to an empty string instead of reaching the cast below.
            if (value == null)
                return String.Empty;

            // The cast needs a boxed HoursType or its underlying integer type; a value not named
            // in a case falls through to the empty string at the end.
            switch ((HoursType)value)
            {
                case HoursType.AllHours: return App.Current.TryFindResource("AllHours").ToString();
                case HoursType.OfficeHours: return App.Current.TryFindResource("OfficeHours").ToString();
                case HoursType.OutOfOfficeHours: return App.Current.TryFindResource("OOOHours").ToString();
                case HoursType.OutOfSpecificHours: return App.Current.TryFindResource("OOOSpecificHours").ToString();
                case HoursType.OutOfSpecificHoursIncludingHolidays: return App.Current.TryFindResource("OOOSpecificHoursIncHolidays").ToString();
                case HoursType.SpecificHours: return App.Current.TryFindResource("SpecificHours").ToString();
                case HoursType.SpecificHoursExcludingHolidays: return App.Current.TryFindResource("SpecificHoursExclHolidays").ToString();
            }
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
