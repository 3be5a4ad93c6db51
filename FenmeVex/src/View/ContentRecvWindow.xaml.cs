/*
 * Window for content-only and media-only calls, and for content received during a call. Its status
 * line and password panel follow the view model's State, which the view model raises and which
 * redraws them here. The view model also gets a reference back to the window. Callers drive the
 * rest from outside: Show or NormalWindow to display it, StartTimer once connected, and the
 * content, toolbar and share button methods. A one-second timer shows the time since StartTimer
 * and is stopped when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using log4net;
using FenmeVex.ViewModel;
using WinRTCSDK;

namespace FenmeVex.View
{
    /// <summary>
    /// Content-only and media-only calls, and content received during a call: the content image
    /// or video, the toolbar, the call timer and the share menu over the screens.
    /// </summary>
    public partial class ContentRecvWindow : Window
    {
        private static ILog log = LogManager.GetLogger(typeof(ContentRecvWindow).Name);

        private readonly ContentRecvViewModel mViewModel = new ContentRecvViewModel();
        /// <summary>
        /// Each tick recomputes the elapsed time from mConnectedAt rather than counting ticks, so a
        /// late tick does not make the clock drift.
        /// </summary>
        private readonly DispatcherTimer mCallTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private DateTime mConnectedAt;

        public ContentRecvWindow()
        {
            InitializeComponent();
            mViewModel.Window = this;
            DataContext = mViewModel;
            // For example, 1 hour 2 minutes 5 seconds shows as 01:02:05; hh is the hours part
            // only, so whole days are not shown.
            mCallTimer.Tick += (sender, e) => tbCallTime.Text = (DateTime.Now - mConnectedAt).ToString(@"hh\:mm\:ss");
            mViewModel.PropertyChanged += (sender, e) =>
            {
                // Other property changes are ignored here.
                if (e.PropertyName == "State")
                {
                    showState();
                }
            };
            // Drawn once at construction, so the status matches the view model's starting state
            // before any change is raised.
            showState();
        }

        private void showState()
        {
            // The password panel shows only while the call asks for a password; every other state
            // hides it.
            spPassword.Visibility = mViewModel.State == CallSessionState.eCallRequirePassword ? Visibility.Visible : Visibility.Collapsed;
            switch (mViewModel.State)
            {
                case CallSessionState.eCalling:
                    tbStatus.Text = "Calling " + mViewModel.Title + "...";
                    break;
                case CallSessionState.eCallFailure:
                case CallSessionState.eCallLongInfoFailure:
                    tbStatus.Text = mViewModel.ErrorString;
                    break;
                case CallSessionState.eCallConnected:
                    tbStatus.Text = "Waiting for content...";
                    break;
                default:
                    // States not listed here, such as the password prompt, clear the status text.
                    tbStatus.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// In an audio-video call the window only shows what is received, without its toolbar.
        /// </summary>
        public void Show(bool isHideToolBar)
        {
            spToolBar.Visibility = isHideToolBar ? Visibility.Collapsed : Visibility.Visible;
            base.Show();
        }

        public void ShowToolBar()
        {
            spToolBar.Visibility = Visibility.Visible;
        }

        public void StartTimer()
        {
            // Calling this again resets the start point, so the clock counts from the latest call.
            mConnectedAt = DateTime.Now;
            mCallTimer.Start();
        }

        public void SetContentImageResource()
        {
            bdContentVideo.Visibility = Visibility.Collapsed;
            imgContent.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Content that arrives as video: the SDK renders it; the window names its source.
        /// </summary>
        public void SetContentVideoResource(SDKLayoutInfoManaged resource)
        {
            // A layout that is not content hides the video panel but leaves the image's visibility
            // as it was.
            if (!resource.isContent)
            {
                bdContentVideo.Visibility = Visibility.Collapsed;
                return;
            }
            tbContentVideo.Text = resource.remoteName;
            imgContent.Visibility = Visibility.Collapsed;
            bdContentVideo.Visibility = Visibility.Visible;
        }

        public void onConfMgmtStateChanged(ConfMgmtInfoManaged info)
        {
            log.Info("onConfMgmtStateChanged " + info.operation);
        }

        public void MinimizeWindow()
        {
            WindowState = WindowState.Minimized;
        }

        public void NormalWindow()
        {
            // Show comes first so a hidden window is shown again before it is restored and
            // focused.
            base.Show();
            WindowState = WindowState.Normal;
            Activate();
        }

        public void DisableSharingBtn()
        {
            BtnShare.IsEnabled = false;
        }

        public void EnableSharingBtn()
        {
            BtnShare.IsEnabled = true;
        }

        private void lbScreens_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lbScreens.SelectedIndex >= 0)
            {
                BtnShare.IsChecked = false;
                // The last entry, other video, shares a camera or a media URL.
                if (lbScreens.SelectedIndex == lbScreens.Items.Count - 1)
                {
                    AppUIState.getIntance().OpenSharingCameraSettingWindow();
                }
                else
                {
                    mViewModel.shareContentExecute(lbScreens.SelectedIndex);
                }
                // Clearing the selection lets the same entry be picked again. It fires this
                // handler once more with -1, which the index check ignores.
                lbScreens.SelectedIndex = -1;
            }
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void BtnMin_Click(object sender, RoutedEventArgs e)
        {
            MinimizeWindow();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Stops the timer so its ticks no longer write to the closed window.
            mCallTimer.Stop();
        }
    }
}
