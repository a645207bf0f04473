/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;
namespace _soldeLin.Views.Switchboard
{
    public partial class PresenceView : UserControl
    {
        public PresenceView()
        {
            this.InitializeComponent();
        }
    }
}
