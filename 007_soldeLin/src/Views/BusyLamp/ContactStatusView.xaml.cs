/*
 * BusyLampStatusView and ContactStatusView are bare content controls that set DefaultStyleKey to
 * their own type, so each takes its template from a style keyed by that type.
 */
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.Views.BusyLamp
{
    public class BusyLampStatusView : ContentControl
    {
        public BusyLampStatusView()
        {
            this.DefaultStyleKey = typeof(BusyLampStatusView);
        }
    }

    public class ContactStatusView : ContentControl
    {
        public ContactStatusView()
        {
            this.DefaultStyleKey = typeof(ContactStatusView);
        }
    }
}
