/*
 * Hosts the main application shell: a window whose tab buttons either swap pages inside PageFrame
 * or show an embedded live web page overlay. It also forwards service callbacks (call URL info,
 * contacts, call records, profile, device and connection changes) to the page view models and
 * shared singletons. Each tab click first calls reset_status to return every tab to its off look
 * and hide the live overlay, then highlights its own button and navigates. Link clicks in the live
 * overlay are caught in WebBrowser_Navigating and turned into calls or host windows through
 * AppUIState and the Nemo service. Closing the window either shuts the application down or logs
 * out, depending on exitAppOnClosed and mBKickout.
 */
namespace FenmeVex.View
{
    using log4net;
    using FenmeVex.ViewModel;
    using VellaLix.Module.RestAPI;
    using VellaLix.Service;
    using VellaLix.Service.Types;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;
    using System.Windows.Navigation;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set through SetKitoutFlag; when true, Window_Closed logs out instead of shutting the
        /// application down.
        /// </summary>
        private bool mBKickout;
        /// <summary>
        /// Pages are created once with the window and reused on every navigation, so their state is
        /// kept between tab switches.
        /// </summary>
        private ConferencePage conferencePage = new ConferencePage();
        private ContactPage contactPage = new ContactPage();
        /// <summary>
        /// Cleared by LogoutDlgYesClicked just before Close, so the close takes the logout path
        /// rather than Shutdown.
        /// </summary>
        private bool exitAppOnClosed = true;
        private static log4net.ILog log = LogManager.GetLogger(typeof(FenmeVex.View.MainWindow).Name);
        private WebBrowserOverlay mLiveWebBrowserOverlay;
        /// <summary>
        /// Holds the page last chosen by a tab click or Reset.
        /// </summary>
        private object pageObj;
        private SettingPage settingPage = new SettingPage();
        private ShareCenterPage shareCenterPage = new ShareCenterPage();

        public MainWindow()
        {
            this.InitializeComponent();
            // The conference page is the starting page, the same one Reset returns to.
            this.PageFrame.NavigationService.Navigate(this.conferencePage);
            // The overlay is placed over the bdGalvelioLiveWeb border; its navigating event is
            // routed to WebBrowser_Navigating so app links can be intercepted.
            this.mLiveWebBrowserOverlay = new WebBrowserOverlay(this.bdGalvelioLiveWeb);
            this.mLiveWebBrowserOverlay.DelegateNavigating += new WebBrowserOverlay.delegateBtnClicked(this.WebBrowser_Navigating);
            // Logout from the settings page goes through the same handler as the logout dialog.
            this.settingPage.LogoutClicked += new SettingPage.delLogoutClicked(this.LogoutDlgYesClicked);
            // The call record singleton and the contact view model both get the same
            // NoCallFunction value from AppUIState.
            ConferenceCallRecord.GetInstance().NoCallFunction = AppUIState.getIntance().mNoCallFunction;
            ((ContactPageViewModel) this.contactPage.DataContext).NoCallFunction = AppUIState.getIntance().mNoCallFunction;
        }

        /// <summary>
        /// Finds the named Image inside the button's control template and sets its source from an
        /// application resource. If the template has no element of that name, nothing changes; if
        /// the resource is not a BitmapImage, the cast yields null and the image is cleared.
        /// </summary>
        private void changeButtonImageSource(Button button, string imageName, string sourceName)
        {
            Image element = button.Template.FindName(imageName, button) as Image;
            if (element != null)
            {
                element.Source = Application.Current.FindResource(sourceName) as BitmapImage;
            }
        }

        /// <summary>
        /// Returns everything after the first occurrence of filter, or an empty string if filter is
        /// absent. Example: src "?number=123&amp;liveId=9" with filter "liveId=" gives "9".
        /// </summary>
        private string AnalysisCommon(string src, string filter)
        {
            string str = string.Empty;
            int length = filter.Length;
            int startIndex = src.IndexOf(filter);
            if (startIndex != -1)
            {
                str = src.Substring(startIndex + length);
            }
            return str;
        }

        /// <summary>
        /// Returns the text between the first '=' and the first '&amp;'. Example:
        /// "?number=123&amp;liveId=9" has '=' at 7 and '&amp;' at 11, so Substring(8, 3) gives
        /// "123". The result is empty if either character is missing or '&amp;' comes first.
        /// </summary>
        private string AnalysisLiveNumber(string src)
        {
            string str = string.Empty;
            int num = src.IndexOf("=");
            int num2 = src.IndexOf("&");
            if ((num != -1) && ((num2 != -1) && (num < num2)))
            {
                str = src.Substring(num + 1, (num2 - num) - 1);
            }
            return str;
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void BtnMainMaximize_Click(object sender, RoutedEventArgs e)
        {
            // The maximize button toggles between normal and maximized; SwitchWindowState also
            // swaps the button icons.
            this.SwitchWindowState();
        }

        private void BtnMainMinimize_Click(object sender, RoutedEventArgs e)
        {
            base.WindowState = WindowState.Minimized;
        }

        private void Conference_Click(object sender, RoutedEventArgs e)
        {
            // reset_status runs first so only this tab ends up highlighted.
            this.reset_status();
            this.Conference.Visibility = Visibility.Hidden;
            this.ConferenceOn.Visibility = Visibility.Visible;
            this.pageObj = this.conferencePage;
            this.PageFrame.NavigationService.Navigate(this.conferencePage);
            ((LoginViewModel) AppUIState.getIntance().LoginWindow.DataContext).GetCallRecordInfoList();
            this.OpenConferenceSchedulerBrowser();
        }

        private void Contact_Click(object sender, RoutedEventArgs e)
        {
            this.reset_status();
            this.Contact.Visibility = Visibility.Hidden;
            this.ContactOn.Visibility = Visibility.Visible;
            this.pageObj = this.contactPage;
            this.PageFrame.NavigationService.Navigate(this.contactPage);
            // Queued on the app dispatcher. GetContactListSta is reset to 0, cached devices are
            // shown if there are any and the database is read otherwise, then enterprise contacts
            // are requested; that reply arrives in onEnterContactsEvent.
            AppUIState.getIntance().AppDispatcher.BeginInvoke(new Action(() => {
                ((ContactPageViewModel) this.contactPage.DataContext).GetContactListSta = 0;
                if (((ContactPageViewModel) this.contactPage.DataContext).Devices.Count > 0)
                {
                    ((ContactPageViewModel) this.contactPage.DataContext).updateDisplayFromDevices();
                }
                else
                {
                    ((ContactPageViewModel) this.contactPage.DataContext).getContactFromDatabase();
                }
                NemoServiceFactory.getNemoService().restGetEnterpriseContacts();
            }), new object[0]);
        }

        public void InitNemoLiveWeb()
        {
            this.OpenGalvelioLiveWebBrowser();
        }

        /// <summary>
        /// Appends a random parameter and the current culture to the configured live list URL.
        /// Random.Next(1000, 9999) yields 1000 to 9998; with 4321 and culture "en-US" the suffix is
        /// "&amp;random4321=1&amp;locale=en-US". Returns empty when no base URL is set.
        /// </summary>
        private string GetGalvelioLiveUrl()
        {
            if (AppUIState.getIntance().Html5Urls.liveListUrl.Length > 0)
            {
                Random random = new Random();
                int num = random.Next(0x3e8, 0x270f);
                string str = "&random" + num + "=1&locale=" + Thread.CurrentThread.CurrentCulture.ToString();
                return (AppUIState.getIntance().Html5Urls.liveListUrl + str);
            }
            return string.Empty;
        }

        /// <summary>
        /// Hides both the overlay window and the border that hosts it.
        /// </summary>
        private void HideGalvelioLiveWebBrowser()
        {
            this.mLiveWebBrowserOverlay.Hide();
            this.bdGalvelioLiveWeb.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shared by the settings page and the logout dialog. Clearing exitAppOnClosed before Close
        /// makes Window_Closed call AppUIState Logout instead of Shutdown.
        /// </summary>
        private void LogoutDlgYesClicked()
        {
            this.exitAppOnClosed = false;
            this.Close();
        }

        /// <summary>
        /// Passes logout on to the call record singleton and the contact view model.
        /// </summary>
        public void logout()
        {
            ConferenceCallRecord.GetInstance().logout();
            ((ContactPageViewModel) this.contactPage.DataContext).logout();
        }

        private void GalvelioLive_Click(object sender, RoutedEventArgs e)
        {
            this.bdGalvelioLiveWeb.Visibility = Visibility.Visible;
            this.OpenGalvelioLiveWebBrowser();
            this.reset_status();
            this.galvelioLive.Visibility = Visibility.Hidden;
            this.galvelioLiveOn.Visibility = Visibility.Visible;
            // The page frame is hidden so the live web view fills the content area.
            this.PageFrame.Visibility = Visibility.Hidden;
            // reset_status hid this border, so it is made visible again after the tab highlight is
            // set.
            this.bdGalvelioLiveWeb.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// An empty URL is only logged; the overlay's URL and visibility are left as they were.
        /// </summary>
        private void OpenGalvelioLiveWebBrowser()
        {
            string galvelioLiveUrl = this.GetGalvelioLiveUrl();
            if (galvelioLiveUrl == string.Empty)
            {
                log.Error("get galvelio live url error !");
            }
            else
            {
                log.Info("galvelio live url: " + galvelioLiveUrl);
                this.mLiveWebBrowserOverlay.Url = galvelioLiveUrl;
                this.mLiveWebBrowserOverlay.Show();
            }
        }

        public void OpenConferenceSchedulerBrowser()
        {
            this.conferencePage.OpenConferenceSchedulerBrowser();
        }

        /// <summary>
        /// The call URL reply goes to both the call record singleton and the contact view model,
        /// each with the current CallType from AppUIState.
        /// </summary>
        public void onCallUrlInfo(CallUrlInfoResponse urlInfo, RestAPIResults err)
        {
            ConferenceCallRecord.GetInstance().onCallUrlInfo(urlInfo, AppUIState.getIntance().CallType, err);
            ((ContactPageViewModel) this.contactPage.DataContext).onCallUrlInfo(urlInfo, AppUIState.getIntance().CallType, err);
        }

        public void onCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults err)
        {
            ConferenceCallRecord.GetInstance().onCloudMeetingListChanged(rooms, err);
        }

        /// <summary>
        /// Runs on the app dispatcher. If updateContactInfo returns true or no devices are held,
        /// contacts are reloaded from the database; otherwise the display is rebuilt from the
        /// devices. If the device list is still empty afterwards, the stored contact version is
        /// reset to zero, as logged, so the next fetch forces a full update.
        /// </summary>
        public void onEnterContactsEvent(EntContResponse enterpriseContacts, RestAPIResults err)
        {
            AppUIState.getIntance().AppDispatcher.BeginInvoke(new Action(() => {
                bool flag = ((ContactPageViewModel) this.contactPage.DataContext).updateContactInfo(enterpriseContacts, err);
                if (flag || (((ContactPageViewModel) this.contactPage.DataContext).Devices.Count == 0))
                {
                    ((ContactPageViewModel) this.contactPage.DataContext).getContactFromDatabase();
                }
                else
                {
                    ((ContactPageViewModel) this.contactPage.DataContext).updateDisplayFromDevices();
                }
                if (((ContactPageViewModel) this.contactPage.DataContext).Devices.Count == 0)
                {
                    log.Warn("reset dbconnact version to 0, then force update contact list.");
                    ((ContactPageViewModel) this.contactPage.DataContext).updataDBContactVersion2Zero();
                }
            }), new object[0]);
        }

        public void onGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
            ConferenceCallRecord.GetInstance().onGetCallRecordInfoListResult(callRecordList);
        }

        public void onMediaDeviceChanged(WinRTCSDK.MediaDevTypeManaged type, WinRTCSDK.MediaDevEventManaged evt)
        {
            this.settingPage.onMediaDeviceChanged(type, evt);
        }

        public void onUserProfileChanged(UserProfile userProfile)
        {
            ((MainWindowlViewModel) base.DataContext).onUserProfileChanged(userProfile);
            ConferenceCallRecord.GetInstance().onUserProfileChanged(userProfile);
            ((ContactPageViewModel) this.contactPage.DataContext).onUserProfileChanged(userProfile);
            this.settingPage.onUserProfileChanged(userProfile);
        }

        /// <summary>
        /// Same steps as Conference_Click, except the call record list is not refreshed.
        /// </summary>
        public void Reset()
        {
            this.reset_status();
            this.Conference.Visibility = Visibility.Hidden;
            this.ConferenceOn.Visibility = Visibility.Visible;
            this.pageObj = this.conferencePage;
            this.PageFrame.NavigationService.Navigate(this.conferencePage);
            this.OpenConferenceSchedulerBrowser();
        }

        /// <summary>
        /// Puts every tab back to its normal image, makes PageFrame visible and hides the live
        /// overlay; every tab handler and Reset call this before highlighting their own tab.
        /// </summary>
        private void reset_status()
        {
            this.Conference.Visibility = Visibility.Visible;
            this.ConferenceOn.Visibility = Visibility.Hidden;
            this.Contact.Visibility = Visibility.Visible;
            this.ContactOn.Visibility = Visibility.Hidden;
            this.galvelioLive.Visibility = Visibility.Visible;
            this.galvelioLiveOn.Visibility = Visibility.Hidden;
            this.ShareCenter.Visibility = Visibility.Visible;
            this.ShareCenterOn.Visibility = Visibility.Hidden;
            this.PageFrame.Visibility = Visibility.Visible;
            this.HideGalvelioLiveWebBrowser();
            this.Setting.Visibility = Visibility.Visible;
            this.SettingOn.Visibility = Visibility.Hidden;
        }

        private void Setting_Click(object sender, RoutedEventArgs e)
        {
            this.reset_status();
            this.Setting.Visibility = Visibility.Hidden;
            this.SettingOn.Visibility = Visibility.Visible;
            this.pageObj = this.settingPage;
            // Settings are reloaded each time before the page is shown.
            this.settingPage.InitAppSettingsInfo();
            this.PageFrame.NavigationService.Navigate(this.settingPage);
        }

        /// <summary>
        /// When disconnected, the status row is given a height of 30; when connected it collapses
        /// to zero.
        /// </summary>
        public void setServerConnected(bool bConnected)
        {
            ConferenceCallRecord.GetInstance().ServerConnected = bConnected;
            ((ContactPageViewModel) this.contactPage.DataContext).ServerConnected = bConnected;
            if (bConnected)
            {
                this.WebSocketStatusHeight.Height = new GridLength(0.0);
            }
            else
            {
                this.WebSocketStatusHeight.Height = new GridLength(30.0);
            }
        }

        public void SetKitoutFlag(bool isKickout)
        {
            this.mBKickout = isKickout;
        }

        /// <summary>
        /// Hides Window.Show. Topmost is set and then cleared around base.Show to bring the window
        /// to the front without keeping it on top. A call through a Window reference reaches
        /// base.Show directly and skips this.
        /// </summary>
        public new void Show()
        {
            base.Topmost = true;
            base.Focus();
            base.Show();
            base.Topmost = false;
        }

        private void ShareCenter_Click(object sender, RoutedEventArgs e)
        {
            this.reset_status();
            this.ShareCenter.Visibility = Visibility.Hidden;
            this.ShareCenterOn.Visibility = Visibility.Visible;
            this.pageObj = this.shareCenterPage;
            this.PageFrame.NavigationService.Navigate(this.shareCenterPage);
            // The share center browser is opened after navigating to its page.
            this.shareCenterPage.OpenShareCenterWebBrowser();
        }

        /// <summary>
        /// Sets the maximized state and swaps the normal, hover and click images of the maximize
        /// button to the restore icons.
        /// </summary>
        private void switch2MaxState()
        {
            base.WindowState = WindowState.Maximized;
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxNormal", "imgRestoreNormal");
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxOver", "imgRestoreOver");
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxClick", "imgRestoreClick");
        }

        private void switch2NormalState()
        {
            base.WindowState = WindowState.Normal;
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxNormal", "imgMaxNormal");
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxOver", "imgMaxOver");
            this.changeButtonImageSource(this.BtnMainMax, "imageMaxClick", "imgMaxClick");
        }

        /// <summary>
        /// Normal becomes maximized and maximized becomes normal; a minimized window or any other
        /// state is left unchanged.
        /// </summary>
        private void SwitchWindowState()
        {
            WindowState windowState = base.WindowState;
            if (windowState != WindowState.Normal)
            {
                if (windowState == WindowState.Minimized)
                {
                    return;
                }
                if (windowState != WindowState.Maximized)
                {
                    return;
                }
            }
            else
            {
                this.switch2MaxState();
                return;
            }
            this.switch2NormalState();
        }

        private void tbAbout_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing tbMenu's IsChecked closes the menu before the chosen action runs.
            this.tbMenu.IsChecked = false;
            AboutWindow window = new AboutWindow();
            window.Show();
        }

        private void tbCheckGrade_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.tbMenu.IsChecked = false;
            // The version check is only requested when upgradeEnable is set; otherwise the click
            // just closes the menu.
            if (AppUIState.getIntance().CommonDebugConfig.upgradeEnable)
            {
                NemoServiceFactory.getNemoService().restGetLatestVersion();
            }
        }

        private void tbFeedback_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.tbMenu.IsChecked = false;
            FeedbackWindow window = new FeedbackWindow();
            window.Show();
        }

        private void tbLogout_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.tbMenu.IsChecked = false;
            LogoutWindow window = new LogoutWindow();
            // Yes in the dialog routes to LogoutDlgYesClicked; ShowDialog blocks until the dialog
            // closes.
            window.YesClicked += new LogoutWindow.delYesClicked(this.LogoutDlgYesClicked);
            window.ShowDialog();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove is only valid while the left button is down, which is checked here.
                base.DragMove();
            }
        }

        private void TitleBar_MouseRightBtnDown(object sender, MouseButtonEventArgs e)
        {
            // A triple right-click on the title bar opens the AEC debug window.
            if (e.ClickCount == 3)
            {
                AppUIState.getIntance().OpenAecDebugWindow();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The overlay's browser is disposed and the overlay closed first. The application
            // shuts down only on a normal close when the user was not kicked out; otherwise
            // AppUIState Logout runs.
            this.mLiveWebBrowserOverlay._wb.Dispose();
            this.mLiveWebBrowserOverlay.Close();
            if (this.exitAppOnClosed && !this.mBKickout)
            {
                Application.Current.Shutdown();
            }
            else
            {
                AppUIState.getIntance().Logout();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The enterprise guide window opens on load for users not in an enterprise.
            if (!AppUIState.getIntance().UserInEnterprise)
            {
                AppUIState.getIntance().OpenEnterpriseGuideWindow();
            }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;
            // The window handle only exists from SourceInitialized on, so the message hook that
            // feeds WindowProc is added here.
            HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(this.WindowProc));
        }

        /// <summary>
        /// Turns links clicked inside the embedded live page into app actions instead of letting
        /// the browser follow them. Only two kinds of link are taken over: the "obnerex-call"
        /// scheme and the host-manage path. Every other link navigates as usual.
        /// </summary>
        private void WebBrowser_Navigating(NavigatingCancelEventArgs e)
        {
            if ((e.Uri != null) && (e.Uri.Scheme != null))
            {
                if (e.Uri.Scheme.Equals("obnerex-call"))
                {
                    // The navigation is cancelled for this scheme even if parsing fails, so the
                    // browser never follows it.
                    e.Cancel = true;
                    // For the query "?number=123&liveId=9", src is "123" and token is "9"; both
                    // must be non-empty for a call to start.
                    string src = this.AnalysisLiveNumber(e.Uri.Query);
                    string token = this.AnalysisCommon(e.Uri.Query, "liveId=");
                    if (((src != null) && (src != string.Empty)) && ((token != null) && (token != string.Empty)))
                    {
                        this.HideGalvelioLiveWebBrowser();
                        // AppUIState is filled in before restGetCallUrlInfo so that onCallUrlInfo
                        // sees NemoLive mode and the AudioVideo call type when the reply arrives.
                        AppUIState.getIntance().LiveInfoQuery = e.Uri.Query;
                        AppUIState.getIntance().NemoLiveId = token;
                        AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                        AppUIState.getIntance().CallSessionMode = UICallSessionMode.NemoLive;
                        AppUIState.getIntance().IsScheduledMeeetingControl = false;
                        NemoServiceFactory.getNemoService().restGetCallUrlInfo(src);
                    }
                }
                else if (e.Uri.LocalPath.Equals("/live/liveVideo/pcclient/manage"))
                {
                    // Always cancelled; the host window opens only when the link carries a
                    // non-empty query.
                    e.Cancel = true;
                    string hostLiveQuery = e.Uri.Query;
                    if ((hostLiveQuery != null) && (hostLiveQuery != string.Empty))
                    {
                        this.HideGalvelioLiveWebBrowser();
                        AppUIState.getIntance().HostLiveQuery = hostLiveQuery;
                        AppUIState.getIntance().OpenHostLiveWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Message 0x24 is passed to WmGetMinMaxInfo. handled is never set, so WPF continues
        /// default processing for every message, and the return value is zero.
        /// </summary>
        private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x24:
                    this.WmGetMinMaxInfo(hwnd, lParam);
                    break;
            }
            return IntPtr.Zero;
        }

        private void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
        }
    }
}
