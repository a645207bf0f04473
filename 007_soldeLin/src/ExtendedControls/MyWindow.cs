using System;
using System.Windows;

namespace _soldeLin.ExtendedControls
{
    /// <summary>
    /// Base of the program's dialogs: shown modeless, with the result handed to a callback when
    /// the window closes instead of a blocking ShowDialog.
    /// </summary>
    public class MyWindow : Window
    {
        // support for using inputwindow as a dialog inside the app (with async)
        public bool FakeDialogResult { get; protected set; }

        // use it like usual window
        public void Show(Action onClose)
        {
            this.Closed += (sender, e) => onClose();
            Show();
        }

        /// <summary>
        /// Hides Window.ShowDialog; a caller holding a plain Window reference still reaches the
        /// base method.
        /// </summary>
        public new bool? ShowDialog()
        {
            throw new Exception("ShowDialog() is prohibited");
        }

        // show dialog with onClose handler
        public void ShowFakeDialog(Action onOk, Action onCancel = null)
        {
            // An exception in onOk or onCancel is logged here and never reaches the code that
            // closed the window.
            this.Closed += (sender, e) =>
            {
                try
                {
                    if (this.FakeDialogResult)
                    {
                        onOk();
                    }
                    else if (onCancel != null)
                    {
                        onCancel();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            };
            Show();
        }

        // overrideble validation function before closing
        protected virtual bool Validate()
        {
            return true;
        }

        /// <summary>
        /// When Validate returns false the window stays open and no result is set.
        /// </summary>
        protected void _CloseOk()
        {
            if (Validate())
            {
                this.FakeDialogResult = true;
                Close();
            }
        }

        protected void _CloseCancel()
        {
            this.FakeDialogResult = false;
            Close();
        }
    }
}
