/*
 * Frameless window that shows the share centre web page in a browser overlay, with its own title
 * bar buttons and resize handling. The constructor builds the resizer and overlay and shows the
 * window at once. Closing is delegated to AppUIState, and CloseShareCenterPlayWeb tears down the
 * browser. The maximize button toggles between normal and maximized and swaps the button's
 * template images to match.
 */
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class ShareCenterPlayWindow
    {
        private string mMeetingRoomNumber = string.Empty;
        private WebBrowserOverlay mWebBrowserOverlay; 
        private bool bFullScreen;
        private WindowResizer mResizer;

        public ShareCenterPlayWindow()
        {
            InitializeComponent();
            mResizer = new WindowResizer(this);
            // The overlay hosts the browser over the bdMeetinMgrInRecv element.
            mWebBrowserOverlay = new WebBrowserOverlay(bdMeetinMgrInRecv);
            OpenShareCenterPlayWebBrowser();
        }

        private void OpenShareCenterPlayWebBrowser()
        {
            string url = AppUIState.getIntance().ShareCenterUrl;
            // With an empty URL the overlay is not shown, but the window itself still opens.
            if (url.Length != 0)
            {
                mWebBrowserOverlay.Url = url;
                mWebBrowserOverlay.Show();
            }
            WindowState = WindowState.Normal;
            Show();
        }

        public void CloseShareCenterPlayWeb()
        {
            // The browser is disposed before its overlay is closed.
            mWebBrowserOverlay._wb.Dispose();
            mWebBrowserOverlay.Close();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void BtnMainMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void BtnMainMaximize_Click(object sender, RoutedEventArgs e)
        {
            SwitchWindowState();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing goes through AppUIState instead of calling Close here.
            Window_Closed(sender, e);
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {            
            AppUIState.getIntance().CloseShareCenterPlayWindow();
        }

        /// <summary>
        /// Normal goes to maximized, or to full screen when fullScreen is true. Maximized goes back
        /// to normal unless full screen is requested and not already active. Minimized is ignored.
        /// The maximize button passes false, so it just toggles normal and maximized.
        /// </summary>
        private void SwitchWindowState(bool fullScreen = false)
        {
            switch (WindowState)
            {
                case WindowState.Normal:
                    bFullScreen = fullScreen;
                    if(fullScreen == true)
                    {
                        switch2FullScreenState();
                    }
                    else
                    {
                        switch2MaxState(); 
                    }                    
                    break;
                case WindowState.Maximized:
                    if (fullScreen == true && bFullScreen == false)
                    {
                        bFullScreen = fullScreen;
                        switch2FullScreenState();
                    }
                    else
                    {
                        switch2NormalState(); 
                    }                    
                    break;
                case WindowState.Minimized:
                default:
                    break;
            }
        }

        private void switch2MaxState()
        {
            // Going through Normal first means the Maximized assignment is always a change of
            // state.
            WindowState = WindowState.Normal;
            WindowState = WindowState.Maximized;
            changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgRestoreNormal");
            changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgRestoreOver");
            changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgRestoreClick");
        }

        /// <summary>
        /// Same window states as maximizing but keeps the maximize icons, so the button is not
        /// shown as restore.
        /// </summary>
        private void switch2FullScreenState()
        {
            WindowState = WindowState.Normal;
            WindowState = WindowState.Maximized;
        }

        private void switch2NormalState()
        {
            WindowState = WindowState.Normal;
            changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgMaxNormal");
            changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgMaxOver");
            changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgMaxClick");
        }

        /// <summary>
        /// FindName returns null until the button template has been applied or when the name is
        /// absent, and then the update is skipped. FindResource throws if the source resource is
        /// missing.
        /// </summary>
        private void changeButtonImageSource(System.Windows.Controls.Button button, string imageName, string sourceName)
        {
            var image = button.Template.FindName(imageName, button) as System.Windows.Controls.Image;
            if (image != null)
            {
                image.Source = (System.Windows.Media.Imaging.BitmapImage)System.Windows.Application.Current.FindResource(sourceName);
            }
        }
        /// <summary>
        /// The mouse handlers below pass the event's sender straight to WindowResizer, which does
        /// the resizing, cursor changes and dragging.
        /// </summary>
        private void Resize(object sender, MouseButtonEventArgs e)
        {
            mResizer.resizeWindow(sender);
        }

        private void DisplayResizeCursor(object sender, MouseEventArgs e)
        {
            mResizer.displayResizeCursor(sender);
        }

        private void ResetCursor(object sender, MouseEventArgs e)
        {
            mResizer.resetCursor();
        }

        private void Drag(object sender, MouseButtonEventArgs e)
        {
            mResizer.dragWindow();
        }
    }
}
