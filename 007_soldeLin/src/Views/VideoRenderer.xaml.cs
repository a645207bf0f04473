using System.Windows.Controls;

namespace _soldeLin.Views
{
    public partial class VideoRenderer : UserControl
    {
        /// <summary>
        /// The picture is shown through the Image named Video; nothing here sets its Source.
        /// </summary>
        public VideoRenderer()
        {
            InitializeComponent();
        }
    }
}
