using System;
using System.Windows;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// A window restored at a saved position is kept on the desktop, e.g. when the screen it was
    /// on is no longer attached.
    /// </summary>
    public static class WindowPositionHelper
    {
        public static void AdjustWindowPosition(int x, int y, Window window)
        {
            window.Left = Math.Max(SystemParameters.VirtualScreenLeft, Math.Min(x, SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth - window.ActualWidth));
            window.Top = Math.Max(SystemParameters.VirtualScreenTop, Math.Min(y, SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight - window.ActualHeight));
        }
    }
}
