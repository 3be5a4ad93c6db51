/*
 * Hosts a WPF WebBrowser in a separate top-level window laid over a placement element of another
 * window. The constructor finds the element's owning window and repositions the overlay whenever
 * the owner moves or resizes, or the element resizes. It shows the overlay, owned by that window,
 * once the element is visible. OnSizeLocationChanged converts the element's bounds to device
 * pixels and screen coordinates and moves the native window with Win32.MoveWindow. Setting Url
 * navigates the browser, and each navigation start is forwarded through DelegateNavigating.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Navigation;

namespace FenmeVex.View
{
    /// <summary>
    /// WebBrowserOverlay.xaml 的交互逻辑
    /// </summary>
    public partial class WebBrowserOverlay : Window
    {
        public WebBrowserOverlay(FrameworkElement placementTarget)
        {
            InitializeComponent();
            _placementTarget = placementTarget;
            // Window.GetWindow returns null when the element is not yet in a window, and the
            // subscriptions below would then throw. The target must therefore already sit in its
            // window's tree.
            Window owner = Window.GetWindow(placementTarget);
            owner.SizeChanged += (p, e) => OnSizeLocationChanged();
            owner.LocationChanged += (p, e) => OnSizeLocationChanged();
            _placementTarget.SizeChanged += (p, e) => OnSizeLocationChanged();
            _wb.Navigating += WebBrowser_Navigating;
            _wb.LoadCompleted += new LoadCompletedEventHandler(_wb_LoadCompleted);
            if (placementTarget.IsVisible)
            {
                this.Owner = owner;
                this.Show();
            }
            else
            {
                // This handler stays subscribed, so every later change back to visible calls Show
                // again.
                placementTarget.IsVisibleChanged += (p, e) =>
                {
                    if (placementTarget.IsVisible)
                    {
                        this.Owner = owner;
                        this.Show();
                    }
                };
            }
        }

        public delegate void delegateBtnClicked(NavigatingCancelEventArgs e);
        /// <summary>
        /// Receives the browser's own NavigatingCancelEventArgs, so a subscriber can set Cancel to
        /// stop the navigation.
        /// </summary>
        public event delegateBtnClicked DelegateNavigating;
        /// <summary>
        /// Values for the nShowCmd argument of ShellExecute; only SW_HIDE is used here.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNOrmAL = 1,
            SW_NOrmAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(WebBrowserOverlay).Name);

        private FrameworkElement _placementTarget;
        public WebBrowser WebBrowser
        {
            get { return _wb; }
        }

        [DllImport("shell32.dll")]
        private extern static IntPtr ShellExecute(IntPtr hwnd, String lpOperation, String lpFile, String lpParameters, String lpDirectory, ShowCommands nShowCmd);
        public void ClearCache()
        {
            // Launches rundll32 hidden with the argument shown. ShellExecute starts a separate
            // process and returns without waiting for it to finish.
            ShellExecute(IntPtr.Zero, "open", "rundll32.exe", "InetCpl.cpl,ClearMyTracksByProcess 8", "", ShowCommands.SW_HIDE);
        }
        #region 对外属性
        private string url = string.Empty;
        public string Url
        {
            set
            {
                // Null, empty, or the same URL as the last one stored is ignored, so setting "a"
                // twice navigates only once.
                if (value != null && !value.Equals(url) && value.Length > 0)
                {
                    log.Info("web brower navigate begin !");
                    // The URL is stored before navigating. If Navigate throws, setting the same
                    // URL again is ignored and does not retry.
                    url = value;
                    try
                    {
                        WebBrowserZoomInvoker.AddZoomInvoker(_wb);

                        WebBrowser.Navigate(url);
                    }
                    catch (Exception ex)
                    {
                        log.Error("web brower navigate error, url: " + url, ex);
                    }
                }
            }
            get { return url; }
        }
        #endregion
        private void OnSizeLocationChanged()
        {
            // Owner is assigned only when the overlay is shown, so size or move events that arrive
            // earlier do nothing.
            if (this.Owner == null)
                return;
            // TranslatePoint gives the element's top-left in the owner's device-independent units.
            // TransformToDevice then scales position and size to physical pixels, for example
            // (100,50) at 150% scaling becomes (150,75).
            Point ptTopLeft = _placementTarget.TranslatePoint(new Point(), this.Owner);
            Point ptSize = new Point(_placementTarget.ActualWidth, _placementTarget.ActualHeight);

            HwndSource hsParent = (HwndSource)HwndSource.FromVisual(this.Owner);
            CompositionTarget ct = hsParent.CompositionTarget;
            ptTopLeft = ct.TransformToDevice.Transform(ptTopLeft);
            ptSize = ct.TransformToDevice.Transform(ptSize);

            Win32.POINT newTopLeft = new Win32.POINT(ptTopLeft);
            // ClientToScreen adds the owner's client-area origin, turning the point into the
            // screen coordinates MoveWindow expects for a top-level window.
            Win32.ClientToScreen(hsParent.Handle, ref newTopLeft);

            Win32.POINT newSize = new Win32.POINT(ptSize);

            // Until the overlay has a native window there is no handle to move, so its WPF size is
            // zeroed instead.
            if (PresentationSource.FromVisual(this) != null)
            {
                Win32.MoveWindow(((HwndSource)PresentationSource.FromVisual(this)).Handle,
                                newTopLeft.X, newTopLeft.Y, newSize.X, newSize.Y, true);
            }
            else
            {
                this.Width = 0;
                this.Height = 0;
            }
        }
        void WebBrowser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            if (DelegateNavigating != null)
            {
                DelegateNavigating.Invoke(e);
            }
        }
        /// <summary>
        /// If the element is visible at load, the overlay attaches to the owner and is positioned
        /// at once rather than waiting for the first size or move event.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_placementTarget.IsVisible)
            {
                Window owner = Window.GetWindow(_placementTarget);
                this.Owner = owner;
                this.Show();
                OnSizeLocationChanged();
            }
        }

        void _wb_LoadCompleted(object sender, NavigationEventArgs e)
        {
            log.Info("web brower load completed ! IsNavigationInitiator:" + e.IsNavigationInitiator + " Uri:" + e.Uri);
        }
    }
}
