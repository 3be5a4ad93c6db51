/*
 * Marks each WebBrowser with an attached flag so that its LoadCompleted handler is added only
 * once. On every completed load, the handler reads the screen's scale from the browser's
 * presentation source and passes it as a zoom percentage to the underlying ActiveX control.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FenmeVex.View
{
    /// <summary>
    /// Zooms the pages a WebBrowser loads to the screen's scale (the browser itself ignores it).
    /// </summary>
    public static class WebBrowserZoomInvoker
    {
        private const int OLECMDID_OPTICAL_ZOOM = 63;
        private const int OLECMDEXECOPT_DONTPROMPTUSER = 2;

        private static readonly DependencyProperty AttachedProperty =
            DependencyProperty.RegisterAttached("ZoomInvokerAttached", typeof(bool), typeof(WebBrowserZoomInvoker), new PropertyMetadata(false));

        /// <summary>
        /// Attaches once per browser; each page it loads is then zoomed.
        /// </summary>
        public static void AddZoomInvoker(WebBrowser browser)
        {
            // The flag stops repeated calls from adding more handlers, which would zoom each page
            // several times.
            if ((bool)browser.GetValue(AttachedProperty))
            {
                return;
            }
            browser.SetValue(AttachedProperty, true);
            browser.LoadCompleted += (sender, e) => zoom(browser);
        }

        private static void zoom(WebBrowser browser)
        {
            PresentationSource source = PresentationSource.FromVisual(browser);
            if (source == null)
            {
                return;
            }
            Matrix toDevice = source.CompositionTarget.TransformToDevice;
            // M11 is the horizontal device scale; for example a display at 150% gives 1.5, so
            // percent is 150.
            int percent = (int)Math.Round(toDevice.M11 * 100);
            object activeX = typeof(WebBrowser).GetProperty("AxIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browser, null);
            // The ActiveX object is read through a non-public property by reflection, and at
            // exactly 100% no command is sent.
            if (activeX != null && percent != 100)
            {
                activeX.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, activeX,
                    new object[] { OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT_DONTPROMPTUSER, percent, IntPtr.Zero });
            }
        }
    }
}
