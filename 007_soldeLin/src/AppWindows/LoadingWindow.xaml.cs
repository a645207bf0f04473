using System.Windows;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// A borderless window with a message, laid over another window while it loads.
    /// </summary>
    public partial class LoadingWindow : Window
    {
        public LoadingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// What to show and where (screen coordinates); Show opens the window over Parent, Close
        /// closes it.
        /// </summary>
        public class LoadingWindowParams
        {
            private LoadingWindow _window;

            public Point TopLeft { get; set; }

            public Point Size { get; set; }

            public string Text { get; set; }

            public Window Parent { get; set; }

            public bool DisableParent { get; set; }

            public void Show()
            {
                _window = new LoadingWindow { Left = TopLeft.X, Top = TopLeft.Y, Width = Size.X, Height = Size.Y, Owner = Parent };
                _window.txtText.Text = Text;
                if (DisableParent && Parent != null)
                    Parent.IsEnabled = false;
                _window.Show();
            }

            public void Close()
            {
                if (_window == null)
                    return;
                _window.Close();
                _window = null;
                if (DisableParent && Parent != null)
                    Parent.IsEnabled = true;
            }
        }
    }
}
