/*
 * Maps the deal status of an abandoned queue call to the icon shown for it, looking up an
 * ImageSource by key in the application's resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using MyPhone.Notifications;

namespace _soldeLin.Converters
{
    public class AbandonedQueueCallIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed straight to QueueCallDealStatus, so a null or other-typed value
            // throws. Any status other than Dealing or Dealt gets the plain abandoned-queue icon.
            switch ((QueueCallDealStatus)value)
            {
                case QueueCallDealStatus.Dealing:
                    return (ImageSource)Application.Current.TryFindResource("imgAbandonedQueueCall_DealingWith");
                case QueueCallDealStatus.Dealt:
                    return (ImageSource)Application.Current.TryFindResource("imgAbandonedQueueCall_DealtWith");
                default:
                    return (ImageSource)Application.Current.TryFindResource("imgCalls_AbandonedQueue");
            }
        }

        /// <summary>
        /// Conversion is one-way, and binding back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
