using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Puts text (a number, an address) on the clipboard for the Copy commands of the lists.
    /// Another program holding the clipboard open makes the copy fail; that is logged, not thrown.
    /// </summary>
    public static class ClipboardHelper
    {
        public static void SetText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            try
            {
                Clipboard.SetText(text);
            }
            catch (ExternalException ex)
            {
                Log.Error("Could not copy to the clipboard");
                Log.Exception(ex);
            }
        }
    }
}
