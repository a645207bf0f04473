using System;
using System.Windows.Data;
using MyPhone.Notifications;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    /// <summary>
    /// The text of a caller exception's destination, as the forwarding profiles show theirs
    /// (ForwardRuleConverter, against the signed-in extension and its mobile number).
    /// </summary>
    public class ExceptionRuleDestinationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var destination = value as ForwardDestination;
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            if (destination == null || profile == null)
                return String.Empty;
            return ForwardRuleConverter.Convert(destination.FwdType, destination.Number, null, profile.ExtensionNumber ?? String.Empty, profile.MobileNumber);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
