using System;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;
using _soldeLin.Interfaces;
using Telerik.Windows.Controls;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// What every window shares: the brushes and font of the look, the title naming the signed-in
    /// extension, and the e-mail command of the context menus.
    /// </summary>
    public class MainGlobalOperationsVM : BaseNotifyPropertyChanged
    {
        private static readonly MainGlobalOperationsVM _instance = new MainGlobalOperationsVM();
        private string _extensionFullTitle = string.Empty;

        private MainGlobalOperationsVM()
        {
            TitleBarBrush = Frozen(Color.FromRgb(0x2B, 0x57, 0x97));
            MainBackGroundBrush = Frozen(Colors.White);
            MainFontBrush = Frozen(Color.FromRgb(0x33, 0x33, 0x33));
            AlternateTextColorBrush = Frozen(Color.FromRgb(0x80, 0x80, 0x80));
            MissedCallsBrush = Frozen(Color.FromRgb(0xD0, 0x21, 0x21));
            CommonAccentBrush = Frozen(Color.FromRgb(0xDC, 0xE8, 0xF5));
            AlternateColorBrush = Frozen(Color.FromRgb(0xEE, 0xEE, 0xEE));
            MainFontFamily = new FontFamily("Segoe UI");
            EmailCommand = new DelegateCommand(SendEmail);
        }

        public static MainGlobalOperationsVM Instance
        {
            get { return _instance; }
        }

        public SolidColorBrush TitleBarBrush { get; private set; }
        public SolidColorBrush MainBackGroundBrush { get; private set; }
        public SolidColorBrush MainFontBrush { get; private set; }
        public SolidColorBrush AlternateTextColorBrush { get; private set; }
        public SolidColorBrush MissedCallsBrush { get; private set; }
        /// <summary>
        /// Background of the chat messages on one side of the conversation.
        /// </summary>
        public SolidColorBrush CommonAccentBrush { get; private set; }
        public SolidColorBrush AlternateColorBrush { get; private set; }
        public FontFamily MainFontFamily { get; private set; }

        /// <summary>
        /// "extension full name" of the signed-in user; empty until the server session gives it.
        /// </summary>
        public string ExtensionFullTitle
        {
            get { return _extensionFullTitle; }
            set { SetField(ref _extensionFullTitle, value ?? string.Empty, "ExtensionFullTitle"); }
        }

        /// <summary>
        /// Opens the mail program on a new message to the address given as parameter.
        /// </summary>
        public ICommand EmailCommand { get; private set; }

        private static void SendEmail(object address)
        {
            var to = address as string;
            if (string.IsNullOrEmpty(to))
                return;
            try
            {
                Process.Start(new ProcessStartInfo("mailto:" + to));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        private static SolidColorBrush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
