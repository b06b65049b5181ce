/*
 * Carries the width and height decoded from a WM_SIZE message.
 */
using System;

namespace RecorderUI
{
    public class ResizeMessageEventArgs : EventArgs
    {
        public int Width;
        public int Height;
    }
}
