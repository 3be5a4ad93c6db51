/*
 * Declarations for calling the native user32 cursor query and icon drawing. CURSORINFO mirrors the
 * native layout in order, and the native call expects cbSize to be set to the struct's size first.
 */
using System;
using System.Runtime.InteropServices;

namespace VellaLix.Utils.Common
{
    public class User32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CURSORINFO
        {
            public int cbSize;
            public int flags;               // 1: 光标显示
            public IntPtr hCursor;
            public POINT ptScreenPos;
        }

        [DllImport("user32.dll")]
        public static extern bool GetCursorInfo(out CURSORINFO pci);

        [DllImport("user32.dll")]
        public static extern bool DrawIcon(IntPtr hDC, int X, int Y, IntPtr hIcon);
    }
}
