/*
 * Captures an area of the screen, or the whole primary screen when the rectangle has zero size,
 * draws the mouse cursor onto it, scales it down when the primary screen exceeds the limits in
 * determinateResoltion, and returns it as a WPF BitmapSource. setDpiFactor stores scale factors in
 * static fields that CopyScreen and determinateResoltion use to turn the primary screen size from
 * SystemParameters into pixels; until it runs they stay 1. determinateResoltion picks a target
 * size for the whole screen, and ResizeImage applies the same ratio to the captured area.
 */
using System;
using System.Device.Location;
using System.Security.Cryptography;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Reflection;
using log4net;
using VellaLix.Utils.Common;
using System.Drawing.Drawing2D;

namespace VellaLix.Module.CTX
{
    class ScreenCapture
    {
        static ILog log = LogManager.GetLogger(typeof(ScreenCapture).Name);

        /// <summary>
        /// Width and height pair for the target size; a null instance from determinateResoltion
        /// means no scaling.
        /// </summary>
        private class BitmapResolution
        {
            private int width;
            private int height;
            public int Width {
                get { return width; }
                set { width = value; }
            }

            public int Height
            {
                get { return height; }
                set { height = value; }
            }
        }


        private const int DEFAULT_WIDTH = 1920;
        private const int DEFAULT_HEIGHT = 1080;

        /// <summary>
        /// Pixels per device-independent unit, set by setDpiFactor and shared by every capture.
        /// </summary>
        private static double thisDpiWidthFactor = 1;
        private static double thisDpiHeightFactor = 1;

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// 设置系统缩放变量
        /// </summary>
        public static void setDpiFactor()
        {
            // Reads the non-public static DpiX and Dpi properties of SystemParameters through
            // reflection; dividing by 96 gives the factor, for example 144 / 96 = 1.5.
            PropertyInfo pi = typeof(SystemParameters).GetProperty("DpiX", BindingFlags.NonPublic | BindingFlags.Static);
            PropertyInfo pi2 = typeof(SystemParameters).GetProperty("Dpi", BindingFlags.NonPublic | BindingFlags.Static);
            int dpiWidth = (int)pi.GetValue(null, null);
            int dpiHeight = (int)pi2.GetValue(null, null);
            thisDpiWidthFactor = dpiWidth * 1.0 / 96;
            thisDpiHeightFactor = dpiHeight * 1.0 / 96;
            log.Info("windows dpi factor is " + thisDpiWidthFactor + " " + thisDpiHeightFactor);
        }


        /// <summary>
        /// 截取屏幕视图
        /// </summary>
        /// <returns></returns>
        public static BitmapSource CopyScreen(Rectangle rect)
        {
            double width = rect.Width;
            double height = rect.Height;
            // A zero width or height means the full primary screen, whose size in
            // device-independent units is multiplied by the factor, e.g. 1280 * 1.5 = 1920 pixels.
            if (rect.Width == 0)
            {
                width = thisDpiWidthFactor * SystemParameters.PrimaryScreenWidth;
            }
            if (rect.Height == 0)
            {
                height = thisDpiHeightFactor * SystemParameters.PrimaryScreenHeight;
            }
            using (Bitmap bitmap = new Bitmap((int)width, (int)height, PixelFormat.Format32bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Copies from the rectangle's top-left, which for a zero rectangle is the
                    // screen origin.
                    g.CopyFromScreen(rect.Left, rect.Top, 0, 0, bitmap.Size);
                    User32.CURSORINFO pci = new User32.CURSORINFO();
                    pci.cbSize = Marshal.SizeOf(typeof(User32.CURSORINFO));
                    // The cursor is drawn only when GetCursorInfo succeeds and flags equals 1.
                    if (User32.GetCursorInfo(out pci) && pci.flags == 1)
                    {
                        // Cursor position is in screen coordinates and is shifted by rect's
                        // origin.
                        User32.DrawIcon(g.GetHdc(), pci.ptScreenPos.x - rect.Left, pci.ptScreenPos.y - rect.Top, pci.hCursor);
                        // The device context must be released before the Graphics object is used
                        // again or disposed.
                        g.ReleaseHdc();
                    }
                    // The scale-down decision looks at the primary screen size; the selected
                    // area is scaled by the same factor.
                    BitmapResolution bitmapResolution = determinateResoltion();
                    Bitmap bmpTmp = bitmap;
                    bool bIsNewBitmap = false;
                    if (null != bitmapResolution)
                    {
                        int screenWidth = (int)(thisDpiWidthFactor * SystemParameters.PrimaryScreenWidth);
                        int screenHeight = (int)(thisDpiHeightFactor * SystemParameters.PrimaryScreenHeight);
                        // Example: a 3840x2160 screen targets 1920x1080, so a 1000x500 area
                        // becomes 1000 * 1920 / 3840 = 500 by 500 * 1080 / 2160 = 250; Math.Max
                        // keeps each side at least 1 pixel.
                        bmpTmp = ResizeImage(bitmap, Math.Max(1, bitmap.Width * bitmapResolution.Width / screenWidth), Math.Max(1, bitmap.Height * bitmapResolution.Height / screenHeight));
                        bIsNewBitmap = true;
                    }
                    try
                    {
                        // ResizeImage returns null on failure, and the capture then returns null.
                        if (bmpTmp == null)
                        {
                            return null;
                        }

                        // GetHbitmap creates a GDI object that the garbage collector does not
                        // free, so DeleteObject runs in finally once the BitmapSource has been
                        // built.
                        IntPtr ptrBitmap = bmpTmp.GetHbitmap();
                        try
                        {
                            return Imaging.CreateBitmapSourceFromHBitmap(ptrBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            DeleteObject(ptrBitmap);
                        }
                    }
                    finally
                    {
                        if (bIsNewBitmap)
                            bmpTmp.Dispose();
                    }
                }
            }
        }

        private static BitmapResolution determinateResoltion()
        {
            BitmapResolution nBitmapResolution = null;
            int screenWidth = (int)(thisDpiWidthFactor * SystemParameters.PrimaryScreenWidth);
            int screenHeight = (int)(thisDpiHeightFactor * SystemParameters.PrimaryScreenHeight);
            // No scaling when the area is at most 1920 x 1080 and neither side exceeds 2880 or
            // 1620; a 2880x720 screen, whose area equals the limit, stays unscaled.
            if (screenWidth * screenHeight <= DEFAULT_WIDTH * DEFAULT_HEIGHT && screenWidth <= 2880 && screenHeight <= 1620)
            {
                return null;
            }
            nBitmapResolution = new BitmapResolution();
            // Compares aspect ratios by cross-multiplying: a screen no wider than 16:9 is fitted
            // to height 1080, a wider one to width 1920. Example: 3440x1440 is wider, so it
            // becomes 1920 by 1440 * 1920 / 3440 = 803.
            if (screenWidth * DEFAULT_HEIGHT <= screenHeight * DEFAULT_WIDTH)
            {
                nBitmapResolution.Height = DEFAULT_HEIGHT;
                nBitmapResolution.Width = screenWidth * DEFAULT_HEIGHT / screenHeight;
            }
            else
            {
                nBitmapResolution.Width = DEFAULT_WIDTH;
                nBitmapResolution.Height = screenHeight * DEFAULT_WIDTH / screenWidth;
            }
            return nBitmapResolution;
        }

        private static Bitmap ResizeImage(Bitmap bmp, int newW, int newH)
        {
            try
            {
                // Any exception during resizing yields null instead of propagating.
                var b = new Bitmap(newW, newH);
                var g = Graphics.FromImage(b);
                // 插值算法的质量
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                g.Dispose();

                return b;
            }
            catch
            {
                return null;
            }
        }
    }

    class ScreenCaptureException : Exception
    {

    }


}
