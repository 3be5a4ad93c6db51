/*
 * Declares the native functions and types the view code calls directly. ClientToScreen and
 * MoveWindow position a window in screen pixels, and SetThreadExecutionState with its flags keeps
 * the system or display from going idle.
 */
using System;
using System.Runtime.InteropServices;

namespace FenmeVex.View
{
    internal class Win32
    {

        [DllImport("user32.dll")]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        public struct POINT
        {
            public int X;
            public int Y;
            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
            /// <summary>
            /// Convert.ToInt32 rounds to nearest with ties to even, so 2.5 becomes 2 and 3.5
            /// becomes 4. It throws OverflowException outside the int range.
            /// </summary>
            public POINT(System.Windows.Point pt)
            {
                X = Convert.ToInt32(pt.X);
                Y = Convert.ToInt32(pt.Y);
            }
        }

        #region 防止待机
        [DllImport("kernel32.dll")]
        internal static extern uint SetThreadExecutionState(ExecutionFlag flags);


        /// <summary>
        /// Flags combine with bitwise OR. Continus keeps the requested state in force until the
        /// next call, instead of resetting the idle timer just once.
        /// </summary>
        [FlagsAttribute]
        public enum ExecutionFlag : uint
        {
            System = 0x00000001,
            Display = 0x00000002,
            Continus = 0x80000000
        }
        #endregion
    }

}
