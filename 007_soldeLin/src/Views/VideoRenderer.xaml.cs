using System.Windows.Controls;

namespace _soldeLin.Views
{
    public partial class VideoRenderer : UserControl
    {
        /// <summary>
        /// The picture is shown through the Image named Video, bound to the renderer VM's Source.
        /// </summary>
        public VideoRenderer()
        {
            InitializeComponent();
        }
    }
}
