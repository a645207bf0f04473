/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace _soldeLin.Views
{
    public partial class VideoParamsControl : UserControl
    {
        public VideoParamsControl()
        {
            InitializeComponent();
        }
    }
}
