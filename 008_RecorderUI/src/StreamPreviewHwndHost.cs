/*
 * Hosts a native "Static" child window inside WPF through HwndHost, with a size fixed at
 * construction. The window is created once, either when WPF builds the host or when
 * SetParentHandle supplies a parent, and PostBuildWindowCoreEvent is then raised. WM_SIZE messages
 * reaching WndProc are decoded into ResizeMessageEventArgs and raised through OnHwndHostResize,
 * while every other message is left unhandled.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using ObsaDex.Win32;

namespace RecorderUI
{
    public class StreamPreviewHwndHost : HwndHost
    {
        private readonly int _width;
        private readonly int _height;
        /// <summary>
        /// Passed as the hMenu argument of CreateWindowEx, which for a child window is its control
        /// identifier.
        /// </summary>
        internal const int HOST_ID = 2;
        public delegate void PostBuildWindowCoreHandler(object sender, EventArgs e);

        public event PostBuildWindowCoreHandler PostBuildWindowCoreEvent;
        public delegate void ResizeMessage(object sender, ResizeMessageEventArgs e);
        public event ResizeMessage OnHwndHostResize;

        private IntPtr _hWndParent = IntPtr.Zero;
        public StreamPreviewHwndHost(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public int GetInitializedWidth()
        {
            return _width;
        }

        public int GetInitializedHeight()
        {
            return _height;
        }
        public IntPtr PreviewHwnd { get; protected set; }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            CreateMyself(hwndParent.Handle);

            return new HandleRef(this, PreviewHwnd);
        }
        
        public void SetParentHandle(IntPtr handle)
        {
            CreateMyself(handle);
        }

        /// <summary>
        /// Only moves the window: its size stays at the constructed width and height, and false
        /// skips repainting. The call does nothing before the window exists.
        /// </summary>
        public void MovePreviewWindow(int nLeft, int nTop)
        {
            if (PreviewHwnd != IntPtr.Zero)
                User32.MoveWindow(PreviewHwnd, nLeft, nTop, _width, _height, false);
        }

        private void CreateMyself(IntPtr parentHwnd)
        {
            // Whichever of BuildWindowCore or SetParentHandle runs first creates the window, and
            // later calls keep the first parent.
            if (PreviewHwnd == IntPtr.Zero) //We only want to run this once.
            {
                _hWndParent = parentHwnd;
                PreviewHwnd = User32.CreateWindowEx((int)ExtendedWindowStyles.ToolWindow, "Static", "", (int)(WindowStyles.WS_VISIBLE | WindowStyles.WS_CHILD | WindowStyles.WS_CLIPCHILDREN), 0, 0, _width, _height, parentHwnd, (IntPtr)HOST_ID, IntPtr.Zero, IntPtr.Zero);

                PostBuildWindowCoreEvent?.Invoke(this, null);
            }
        }
        /// <summary>
        /// Overlays the lParam value, so on little-endian hardware Low reads the low word (width)
        /// and High the high word (height). For example, 0x01E00280 gives 640 and 480. Both values
        /// are signed shorts.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct LParamWords{
            [FieldOffset(0)]
            public int Number;
            [FieldOffset(0)]
            public short Low;
            [FieldOffset(2)]
            public short High;
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if ((WindowsMessage) msg == WindowsMessage.WM_SIZE)
            {
                var localCopy = OnHwndHostResize;
                var size = new LParamWords() { Number = (int)lParam };
                var messageargs = new ResizeMessageEventArgs() { Width = size.Low, Height = size.High  };
                localCopy?.Invoke(this, messageargs);
            }

            // Setting handled to false lets every message, including WM_SIZE, continue to default
            // processing.
            handled = false;
            return IntPtr.Zero;
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            User32.DestroyWindow(hwnd.Handle);
        }
    }
}
