/*
 * Helps a borderless window resize and move; the handlers on its edge and corner elements call
 * these methods with the element as sender. resizeWindow sends the window a system size command,
 * with a direction taken from the element's name. displayResizeCursor shows the matching arrow,
 * resetCursor restores the normal pointer, and dragWindow moves the window while the left button
 * is held.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace FenmeVex.View
{
    /// <summary>
    /// Resizes and drags a borderless window. The edge or corner is known by the name of the
    /// element under the pointer: left, right, top, bottom, topLeft, topRight, bottomLeft,
    /// bottomRight.
    /// </summary>
    public class WindowResizer
    {
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_SIZE = 0xF000;

        /// <summary>
        /// Direction codes added to SC_SIZE; for example bottomRight sends 0xF000 + 8 = 0xF008 as
        /// the command.
        /// </summary>
        private static readonly Dictionary<string, int> Directions = new Dictionary<string, int>
        {
            { "left", 1 }, { "right", 2 }, { "top", 3 }, { "topLeft", 4 },
            { "topRight", 5 }, { "bottom", 6 }, { "bottomLeft", 7 }, { "bottomRight", 8 }
        };

        /// <summary>
        /// Keyed by the same names as Directions; opposite corners share a diagonal cursor.
        /// </summary>
        private static readonly Dictionary<string, Cursor> Cursors = new Dictionary<string, Cursor>
        {
            { "left", System.Windows.Input.Cursors.SizeWE }, { "right", System.Windows.Input.Cursors.SizeWE },
            { "top", System.Windows.Input.Cursors.SizeNS }, { "bottom", System.Windows.Input.Cursors.SizeNS },
            { "topLeft", System.Windows.Input.Cursors.SizeNWSE }, { "bottomRight", System.Windows.Input.Cursors.SizeNWSE },
            { "topRight", System.Windows.Input.Cursors.SizeNESW }, { "bottomLeft", System.Windows.Input.Cursors.SizeNESW }
        };

        private readonly Window mWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public WindowResizer(Window window)
        {
            mWindow = window;
        }

        public void resizeWindow(object sender)
        {
            int direction;
            // Names not in the table are ignored, and so are maximized or minimized windows.
            if (Directions.TryGetValue(((FrameworkElement)sender).Name, out direction) && mWindow.WindowState == WindowState.Normal)
            {
                // The handle comes from WindowInteropHelper, so the window must already have been
                // shown for the message to reach it.
                SendMessage(new WindowInteropHelper(mWindow).Handle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + direction), IntPtr.Zero);
            }
        }

        public void displayResizeCursor(object sender)
        {
            Cursor cursor;
            if (Cursors.TryGetValue(((FrameworkElement)sender).Name, out cursor))
            {
                mWindow.Cursor = cursor;
            }
        }

        public void resetCursor()
        {
            mWindow.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        public void dragWindow()
        {
            // DragMove throws when the left button is not down, so the button is checked first.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                mWindow.DragMove();
            }
        }
    }
}
