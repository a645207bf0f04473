using System;
using System.Windows;
using System.Windows.Interop;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Watches the window's system menu: Close chosen there (or Alt+F4) first runs the handler.
    /// The handler returns true when it has dealt with the command itself, so the window stays;
    /// false lets the window close as usual. Needs the window handle, so it is created from
    /// SourceInitialized; Dispose stops watching.
    /// </summary>
    public class SystemMenu : IDisposable
    {
        public delegate bool HandleSystemCommand();

        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        private readonly HandleSystemCommand _closeCommand;
        private HwndSource _source;

        public SystemMenu(Window window, HandleSystemCommand closeCommand)
        {
            _closeCommand = closeCommand;
            _source = HwndSource.FromHwnd(new WindowInteropHelper(window).Handle);
            if (_source != null)
                _source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The low four bits of the command are used by the system and are masked off.
            if (msg == WM_SYSCOMMAND && (wParam.ToInt64() & 0xFFF0) == SC_CLOSE && _closeCommand != null)
                handled = _closeCommand();
            return IntPtr.Zero;
        }

        public void Dispose()
        {
            if (_source != null)
            {
                _source.RemoveHook(WndProc);
                _source = null;
            }
        }
    }
}
