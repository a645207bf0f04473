/*
 * Code-behind for a control that exposes a VCEVideoStreamStat through the Stats dependency
 * property, so its XAML can bind to call statistics.
 */
using System.Windows;
using System.Windows.Controls;
using VCEWindows8Agent;

namespace _soldeLin.Views
{

    public partial class VideoCallStats : UserControl
    {
        public VCEVideoStreamStat Stats
        {
            get  
            {
                return (VCEVideoStreamStat)GetValue(StatsProperty); 
            }
            set  
            {
                SetValue(StatsProperty, value); 
            }
        }
        public VideoCallStats()
        {
            InitializeComponent();
            // Binding the inner LayoutRoot to the control itself lets the XAML reach Stats, while
            // the control's own DataContext still comes from its parent.
            LayoutRoot.DataContext = this;
        }

        public static readonly DependencyProperty StatsProperty = DependencyProperty.Register("Stats", typeof(VCEVideoStreamStat), typeof(VideoCallStats), new FrameworkPropertyMetadata(null));
    }

}
