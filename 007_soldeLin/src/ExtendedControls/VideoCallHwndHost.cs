/*
 * Hosts an existing native window, given by its handle, inside WPF layout. The constructor reads
 * the window's current size and restyles it as a hidden child tool window, and BuildWindowCore
 * later reparents it under WPF's host window. ReleaseInternalWindow hides the window, detaches it
 * and restores its saved styles, and DestroyWindowCore calls it before clearing the handle. While
 * attached, each LayoutUpdated event resizes the host to fit its parent element, keeping the
 * original width-to-height ratio when adjustSize was passed as true.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace _soldeLin.ExtendedControls
{
    class VideoCallHwndHost: HwndHost
    {
        /// <summary>
        /// When false, layout updates leave Width and Height untouched.
        /// </summary>
        private bool _adjustSize;
        private struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const long WS_CHILD = 0x40000000L;
        private const long WS_CLIPSIBLINGS = 0x04000000L;
        private const long WS_VISIBLE = 0x10000000L;
        private const int WM_MOUSEMOVE = 512;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;
        
        /// <summary>
        /// Style given to the hosted window so it acts as a child clipped against its sibling
        /// windows.
        /// </summary>
        private static readonly IntPtr _WS_CHILD_CLIPSIBLINGS = new IntPtr(WS_CHILD |  WS_CLIPSIBLINGS);
        /// <summary>
        /// Previous styles returned by SetWindowLong during attach, put back on release.
        /// </summary>
        private IntPtr _originalStyle;
        private IntPtr _originalExStyle;
        private static readonly IntPtr WS_EX_TOOLWINDOW = new IntPtr(0x80);

        public bool VideoStarted
        {
            get;
            set;
        }

        public IntPtr WndHandle
        {
            get;
            private set;
        }

        public Size OriginalWindowSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Zero until BuildWindowCore supplies WPF's parent handle.
        /// </summary>
        IntPtr _hwndParent = new IntPtr(0);

        public VideoCallHwndHost(HandleRef callWndHandle, bool adjustSize)
        {
            VideoStarted = false;
            WndHandle = callWndHandle.Handle;
            _adjustSize = adjustSize; 
            Rect callWindowRect = new Rect();
            GetWindowRect(WndHandle, ref callWindowRect);
            // Outer screen size, e.g. left 100 and right 740 give width 640.
            this.OriginalWindowSize = new Size(callWindowRect.right - callWindowRect.left, callWindowRect.bottom - callWindowRect.top);
            this._AttachInternalWindow();
        }

        public void SetOriginalWindowSize(UInt32 width, UInt32 height)
        {
            // Adding 0.1 before truncating keeps a stored 639.9999 from becoming 639; an unchanged
            // size returns without detaching.
            if (((UInt32)(OriginalWindowSize.Width + 0.1) == width) && ((UInt32)(OriginalWindowSize.Height + 0.1) == height)) return;

            this.OriginalWindowSize = new Size(width, height);
            // Release removes the LayoutUpdated handler, so the following attach adds it back only
            // once.
            this.ReleaseInternalWindow();
            this._AttachInternalWindow();
            _HandleLayoutUpdated();
        }

        private void _UpdateOriginalWindowSizeInternal()
        {
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _hwndParent = hwndParent.Handle;

            // Styles are applied before reparenting; the old styles were already saved by the
            // constructor's attach.
            SetWindowLong(WndHandle, GWL_EXSTYLE, WS_EX_TOOLWINDOW);
            SetWindowLong(WndHandle, GWL_STYLE, _WS_CHILD_CLIPSIBLINGS);
            SetParent(WndHandle, hwndParent.Handle);
            return new HandleRef(this, WndHandle);
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Every message is left to default processing.
            handled = false;
            return IntPtr.Zero;
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            ReleaseInternalWindow();
            // A zero handle makes later release or attach calls skip the Win32 calls.
            WndHandle = new IntPtr(0);
        }

        public void ReleaseInternalWindow()
        {
            if (WndHandle.ToInt32() != 0)
            {
                // Hidden before being detached to the desktop with a zero parent, then the saved
                // styles are restored.
                ShowWindow(WndHandle, SW_HIDE);
                SetParent(WndHandle, new IntPtr(0));
                SetWindowLong(WndHandle, GWL_EXSTYLE, _originalExStyle);
                SetWindowLong(WndHandle, GWL_STYLE, _originalStyle);
            }
            // Runs even with no handle, so layout tracking always stops.
            this.LayoutUpdated -= VideoCallHwndHost_LayoutUpdated;
        }

        /// <summary>
        /// On 32-bit processes the value is cut to int, keeping its low 32 bits.
        /// </summary>
        private static IntPtr _LongToIntPtr(long x)
        {
            if (IntPtr.Size == 4)
                return new IntPtr((int)x);
            return new IntPtr(x);
        }

        private void _AttachInternalWindow()
        {
            if (WndHandle.ToInt32() != 0)
            {
                ShowWindow(WndHandle, SW_HIDE);
                _originalExStyle = SetWindowLong(WndHandle, GWL_EXSTYLE, WS_EX_TOOLWINDOW);
                _originalStyle = SetWindowLong(WndHandle, GWL_STYLE, _WS_CHILD_CLIPSIBLINGS);
                // Before BuildWindowCore the parent is zero, so the first attach only restyles;
                // later re-attaches reparent at once.
                if (_hwndParent.ToInt32() != 0)
                    SetParent(WndHandle, _hwndParent);
            }
            this.LayoutUpdated += VideoCallHwndHost_LayoutUpdated;
        }

        private void _HandleLayoutUpdated() 
        {
            if (Parent != null && _adjustSize)
            {
                var parent = (FrameworkElement)(Parent);
                // A zero height on either side would break the ratio test, so the host just fills
                // the parent.
                if ((OriginalWindowSize.Height == 0) || (parent.ActualHeight == 0))
                {
                    Width = parent.ActualWidth;
                    Height = parent.ActualHeight;
                }
                
                else if ((OriginalWindowSize.Width / OriginalWindowSize.Height) > (parent.ActualWidth / parent.ActualHeight))
                {
                    // Wider ratio than the parent: fit the width, e.g. 640x360 in a 400x400 parent
                    // gives 400x225.
                    Width = parent.ActualWidth;
                    Height = OriginalWindowSize.Width != 0 ? Width * OriginalWindowSize.Height / OriginalWindowSize.Width : parent.ActualHeight;
                }
                else
                {
                    // Otherwise fit the height, e.g. 480x640 in a 400x400 parent gives width 300
                    // and height 400.
                    Height = parent.ActualHeight;
                    Width = OriginalWindowSize.Height != 0 ? Height * OriginalWindowSize.Width / OriginalWindowSize.Height : parent.ActualWidth;
                }
            }
        }

        private void VideoCallHwndHost_LayoutUpdated(object sender, EventArgs e)
        {
            _HandleLayoutUpdated();
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong32(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        static extern long SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// Picks SetWindowLong or SetWindowLongPtr by pointer size and returns the previous value,
        /// which attach stores as the original style.
        /// </summary>
        static IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            if (IntPtr.Size == 4)
                return new IntPtr(SetWindowLong32(hWnd, nIndex, dwNewLong.ToInt32()));

            return new IntPtr(SetWindowLongPtr64(hWnd, nIndex, dwNewLong));
        }

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hwndNewParent);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern long ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        static extern bool GetWindowRect(IntPtr hWnd, ref Rect lpRect);
    }
}
