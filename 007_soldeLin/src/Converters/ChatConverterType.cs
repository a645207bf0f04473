/*
 * Three options, Title, Long and Short, holding the values zero to two.
 */
using System.Windows;
using _soldeLin.MyPhoneClient.Chat;
using MyPhone.Notifications;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    public enum ChatConverterType
    {
        Title,
        Long,
        Short
    }
}
