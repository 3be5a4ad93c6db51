/*
 * Hosts the meeting-control web page in a window with its own title bar, resize handles and
 * maximize button. OpenMeetingMgrWebBrowser builds the page URL from meeting data held in
 * AppUIState, loads it into a WebBrowserOverlay laid over bdMeetinMgrInRecv, and shows the window.
 * CloseMeettingMgrWeb disposes the overlay's browser and closes it. Maximize and restore go
 * through SwitchWindowState, where bFullScreen records whether the maximized state was entered as
 * full screen. Resizing and dragging are passed to a WindowResizer bound to this window.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace FenmeVex.View
{
    public partial class MeetingManagerWindow : Window
    {
        private WebBrowserOverlay mWebBrowserOverlay;
        private string mMeetingRoomNumber = string.Empty;

        //全屏显示
        private bool bFullScreen = false;
        private WindowResizer mResizer;

        public MeetingManagerWindow()
        {
            InitializeComponent();
            mResizer = new WindowResizer(this);

            mWebBrowserOverlay = new WebBrowserOverlay(bdMeetinMgrInRecv);
        }

        /// <summary>
        /// Because this hides Window.Show with new, it only runs when called through a
        /// MeetingManagerWindow reference. Setting Topmost true and then false brings the window in
        /// front without leaving it always on top.
        /// </summary>
        public new void Show()
        {
            Topmost = true;
            this.Focus();
            base.Show();
            Topmost = false;
        }

        public void OpenMeetingMgrWebBrowser(bool isLiveControl)
        {
            string url = GetMeetingMgrUrl(isLiveControl);
            // An empty URL means the room number or control URL is missing. The overlay is then
            // left untouched, but the window is still restored and shown.
            if(url.Length != 0)
            {
                mWebBrowserOverlay.Url = url;
                mWebBrowserOverlay.Show();
            }

            // Leaves the minimized state before showing.
            this.WindowState = System.Windows.WindowState.Normal;
            this.Show();
        }

        public void CloseMeettingMgrWeb()
        {
            // The overlay's browser is disposed before the overlay itself is closed.
            mWebBrowserOverlay._wb.Dispose();
            mWebBrowserOverlay.Close();
        }

        private string GetMeetingMgrUrl(bool isLiveControl)
        {
            // Both values must be non-empty, or the method returns an empty string without
            // touching MeetingTitle.
            if (AppUIState.getIntance().MeetingRoomNumber.Length != 0 && AppUIState.getIntance().Html5Urls.meetingControlUrl.Length != 0)
            {
                Random ran = new Random();
                // The upper bound of Random.Next is exclusive, so the key runs from 1000 to 9998.
                int RandKey = ran.Next(1000, 9999);

                string sMeetingRoomNumber = System.Web.HttpUtility.UrlEncode(AppUIState.getIntance().MeetingRoomNumber, System.Text.Encoding.GetEncoding("GB2312"));

                // Room number and key are positional rather than name=value. For example, room
                // 123, key 4821 and culture zh-CN give "123&4821&locale=zh-CN".
                string urlParameters = sMeetingRoomNumber + "&" + RandKey + "&locale=" + System.Threading.Thread.CurrentThread.CurrentCulture.ToString();

                // The scheduled meeting id and decoded title are used only when an id exists and
                // scheduled-meeting control is on; otherwise the room number serves as the title.
                if ((AppUIState.getIntance().ScheduledMeeetingId != string.Empty) && (AppUIState.getIntance().IsScheduledMeeetingControl == true))
                {
                    urlParameters += "&scheduledMeetingId=";
                    urlParameters += AppUIState.getIntance().ScheduledMeeetingId;
                    MeetingTitle.Text = System.Web.HttpUtility.UrlDecode(AppUIState.getIntance().ScheduledMeeetingTitle);
                }
                else
                {
                    MeetingTitle.Text = AppUIState.getIntance().MeetingRoomNumber;
                }

                if (isLiveControl && (AppUIState.getIntance().NemoLiveId != string.Empty))
                {
                    urlParameters += "&liveId=" + AppUIState.getIntance().NemoLiveId;
                }

                // meetingControlUrl is a composite format string whose {0} receives the
                // parameters. Any other unescaped brace in it makes string.Format throw
                // FormatException.
                return string.Format(AppUIState.getIntance().Html5Urls.meetingControlUrl, urlParameters);
            }

            return string.Empty;
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void BtnMainMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        private void BtnMainMaximize_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWindowState(false);
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            // The close button does not call Close itself; closing is handed to
            // AppUIState.CloseMeetingManagerWindow.
            this.Window_Closed(sender,e);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppUIState.getIntance().CloseMeetingManagerWindow();
        }

        /// <summary>
        /// The maximize button passes false. From Normal the window maximizes and the button shows
        /// restore images; from Maximized it returns to Normal with maximize images. Full screen is
        /// entered only when true is passed and bFullScreen is not yet set. Minimized is ignored.
        /// </summary>
        private void SwitchWindowState(bool fullScreen)
        {
            switch (this.WindowState)
            {
                case System.Windows.WindowState.Normal:
                    bFullScreen = fullScreen;
                    if (fullScreen)
                    {
                        this.switch2FullScreenState();
                    }
                    else
                    {
                        this.switch2MaxState();
                    }
                    break;
                case System.Windows.WindowState.Maximized:
                    if (fullScreen && !bFullScreen)
                    {
                        bFullScreen = fullScreen;
                        this.switch2FullScreenState();
                    }
                    else
                    {
                        this.switch2NormalState();
                    }
                    break;
                case System.Windows.WindowState.Minimized:
                    break;
            }
        }

        private void switch2MaxState()
        {
            // Passing through Normal makes the Maximized assignment a real state change even if
            // the window was already maximized.
            this.WindowState = System.Windows.WindowState.Normal;
            this.WindowState = System.Windows.WindowState.Maximized;
            changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgRestoreNormal");
            changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgRestoreOver");
            changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgRestoreClick");
        }

        /// <summary>
        /// Unlike switch2MaxState, this leaves the maximize button's images unchanged.
        /// </summary>
        private void switch2FullScreenState()
        {
            this.WindowState = System.Windows.WindowState.Normal;
            this.WindowState = System.Windows.WindowState.Maximized;
        }

        private void switch2NormalState()
        {
            this.WindowState = System.Windows.WindowState.Normal;
            changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgMaxNormal");
            changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgMaxOver");
            changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgMaxClick");
        }

        private void changeButtonImageSource(Button button, string imageName, string sourceName)
        {
            // FindName returns null if the template has no part with this name or has not been
            // applied, and then nothing changes. FindResource throws if the resource key is
            // missing.
            Image image = button.Template.FindName(imageName, button) as Image;
            if (image != null)
            {
                image.Source = (BitmapImage)Application.Current.FindResource(sourceName);
            }
        }

        /// <summary>
        /// These four handlers only forward mouse events to mResizer.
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
