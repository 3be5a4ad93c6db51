/*
 * Hosts an embedded web browser that loads a scheduled-meeting web page and turns certain
 * navigations from that page into native actions. The constructor binds the page to the shared
 * call-record instance, hooks the Navigating handler, then builds the scheduler URL from a format
 * string held in AppUIState and navigates to it. Navigations whose query contains
 * "openDialog=true" open the schedule-meeting window with that URL. The two custom-scheme links
 * are cancelled, their query values are copied into AppUIState, and a call-URL lookup is started
 * through the Nemo service. The toolbar buttons open the matching AppUIState windows.
 */
using log4net;
using VellaLix.Service;
using VellaLix.Utils;
using FenmeVex.ViewModel;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace FenmeVex.View
{
    /// <summary>
    /// ConferencePage.xaml 的交互逻辑
    /// </summary>
    public partial class ConferencePage : Page
    {
        private static ILog log = LogManager.GetLogger(typeof(ConferencePage).Name);

        public ConferencePage()
        {
            InitializeComponent();
            this.DataContext = ConferenceCallRecord.GetInstance();
            // The handler is attached before OpenConferenceSchedulerBrowser runs, so the very
            // first navigation already passes through it.
            myWebBrowser.Navigating += new NavigatingCancelEventHandler(WebBrowser_Navigating);
            OpenConferenceSchedulerBrowser();
        }

        public void CleanWebCache()
        {
            // This disposes the browser control itself, not only its cache, so a later
            // OpenConferenceSchedulerBrowser call on this page would use the disposed control.
            myWebBrowser.Dispose();
        }

        private void WebBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.Uri != null && e.Uri.Scheme != null)
            {
                // This check runs before the scheme checks and returns without setting Cancel, so
                // the browser still loads the URL while its full absolute form is handed to the
                // schedule-meeting window.
                if (e.Uri.Query.IndexOf("openDialog=true") != -1)
			    {
                    AppUIState.getIntance().EditScheduledMeeetingUrl = e.Uri.AbsoluteUri;

                    AppUIState.getIntance().OpenScheduleMeetingWindow();
                    return;
                }

                // Custom-scheme links are cancelled so the browser never tries to load them. For
                // example, the query "?nemoNumber=123&scheduledMeetingId=45&password=x" yields
                // "123", "45" and "x".
                if(e.Uri.Scheme.Equals("obnerex-call"))
                {
                    e.Cancel = true;
                    string jumpNumber = AnalysisCommon(e.Uri.Query, "nemoNumber=");
                    string scheduledMeetingId = AnalysisCommon(e.Uri.Query, "scheduledMeetingId=");
                    string scheduleMeetingPassword = AnalysisCommon(e.Uri.Query, "password=");

                    // The password is stored even when the number or meeting id is missing, in
                    // which case no call is started but the value stays in ScheduleMeetingContent.
                    AppUIState.getIntance().ScheduleMeetingContent.password = scheduleMeetingPassword;

                    // AnalysisCommon returns an empty string rather than null when a key is
                    // absent, so it is the empty checks that actually skip the call.
                    if (jumpNumber != null && jumpNumber != string.Empty &&
                        scheduledMeetingId != null && scheduledMeetingId != string.Empty)
                    {
                        AppUIState.getIntance().IsScheduledMeeetingControl = true;
                        AppUIState.getIntance().ScheduledMeeetingId = scheduledMeetingId;
                        AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                        AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                        // The call flags are written to AppUIState first, and only the number is
                        // passed to the lookup.
                        NemoServiceFactory.getNemoService().restGetCallUrlInfo(jumpNumber);
                    }
                }
                else if (e.Uri.Scheme.Equals("obnerex-controlmeeting"))
                {
                    e.Cancel = true;
                    // This follows the same flow as the call link, but it reads
                    // conferenceRoomNumber, also stores the title, and marks the call MeetingOnly.
                    string jumpNumber = AnalysisCommon(e.Uri.Query, "conferenceRoomNumber=");
                    string scheduledMeetingId = AnalysisCommon(e.Uri.Query, "scheduledMeetingId=");
                    string scheduledMeetingTitle = AnalysisCommon(e.Uri.Query, "title=");

                    if (jumpNumber != null && jumpNumber != string.Empty &&
                        scheduledMeetingId != null && scheduledMeetingId != string.Empty)
                    {
                        AppUIState.getIntance().IsScheduledMeeetingControl = true;
                        AppUIState.getIntance().ScheduledMeeetingId = scheduledMeetingId;
                        AppUIState.getIntance().ScheduledMeeetingTitle = scheduledMeetingTitle;
                        AppUIState.getIntance().CallType = UIDialType.MeetingOnly;
                        AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                        NemoServiceFactory.getNemoService().restGetCallUrlInfo(jumpNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text after the first occurrence of filter, up to the next '&amp;' or the end
        /// of the string, and returns empty if filter is absent; no URL decoding is done. Example:
        /// with src "?a=1&amp;title=Hi&amp;b=2" and filter "title=", the match is at 5, the
        /// substring from 11 is "Hi&amp;b=2", and cutting at '&amp;' gives "Hi".
        /// </summary>
        private string AnalysisCommon(string src, string filter)
        {
            string key = string.Empty;
            int filterLength = filter.Length;

            int findResult = src.IndexOf(filter);
            if (findResult != -1)
            {
                key = src.Substring(findResult + filterLength);
                int endTag = key.IndexOf("&");
                if (endTag != -1)
                {
                    key = key.Substring(0, endTag);
                }
            }
            return key;
        }

        private string GetConferenceSchedulerUrl()
        {
            // pcScheduledMeetingUrl is a format string whose {0} receives the query built here. An
            // empty template yields an empty string, which the caller treats as failure.
            if (AppUIState.getIntance().Html5Urls.pcScheduledMeetingUrl.Length != 0)
            {
                Random random = new Random();
                // Next(1000, 9999) gives 1000 to 9998, so the query looks like
                // "?random4821=1&locale=en-US&userInEnterprise=true" and its parameter name varies
                // between calls.
                int nKey = random.Next(1000, 9999);
                string queryKey = "?random" + nKey +
                    "=1&locale=" + Thread.CurrentThread.CurrentCulture.ToString() +
                    "&userInEnterprise=" +(AppUIState.getIntance().UserInEnterprise ? "true" : "false");

                return string.Format(AppUIState.getIntance().Html5Urls.pcScheduledMeetingUrl, queryKey);
            }
            else
            {
                return string.Empty;
            }

        }


        public void OpenConferenceSchedulerBrowser()
        {
            // The row height is set before the URL check, so it applies even when no URL is
            // available.
            conferenceNativeRow.Height = new GridLength(182);
            string jumpUrl = GetConferenceSchedulerUrl();
            if (jumpUrl == string.Empty)
            {
                log.Error("get nemo live url error !");
                return;
            }

            log.Info("nemo live url: " + jumpUrl);

            try
            {
                // Exceptions from either the zoom setup or Navigate are logged and swallowed,
                // which leaves the page without web content.
                WebBrowserZoomInvoker.AddZoomInvoker(myWebBrowser);
                myWebBrowser.Navigate(jumpUrl);
            }
            catch (Exception e)
            {
                log.Error("web brower navigate error, url: " + jumpUrl, e);
            }
        }

        private void Window_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            log.Info("sender " + sender.ToString() + " event " + e.ToString());

            // Clicking empty space moves keyboard focus to defaultFocusElement, taking it away
            // from other controls.
            defaultFocusElement.Focus();
        }

        private void AddConfBtn_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenConferenceOperationsWindow(CONF_POPWIN_TYPE.ADD);
        }

        private void HostConfBtn_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenConferenceOperationsWindow(CONF_POPWIN_TYPE.HOST);
        }

        private void ScheduleConfBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!AppUIState.getIntance().UserInEnterprise)
            {
                AppUIState.getIntance().OpenScheduleFailWindow();
                return;
            }

            // This clears any URL left by an earlier openDialog navigation, so the window does not
            // receive a stale edit URL.
            AppUIState.getIntance().EditScheduledMeeetingUrl = string.Empty;
            AppUIState.getIntance().OpenScheduleMeetingWindow();
        }

        private void ShareContentBtn_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenConferenceOperationsWindow(CONF_POPWIN_TYPE.SHARE);
        }
    }
}
