/*
 * Hosts a web browser on the scheduling page. Init takes the edit link stored in AppUIState, or
 * else builds the new-meeting link, then attaches page zoom and navigates. The close button and
 * the Closed event both ask AppUIState to close the window, and Closed also disposes the browser.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using log4net;

namespace FenmeVex.View
{
    /// <summary>
    /// The scheduling web page: a new meeting, or the meeting whose edit link was followed.
    /// </summary>
    public partial class ScheduleMeetingWindow : Window
    {
        private static ILog log = LogManager.GetLogger(typeof(ScheduleMeetingWindow).Name);

        public ScheduleMeetingWindow()
        {
            InitializeComponent();
        }

        public void Init()
        {
            string url = AppUIState.getIntance().EditScheduledMeeetingUrl;
            // The edit link wins when it is set. The new-meeting template is used only when no
            // edit link is stored and the template is not empty.
            if (url.Length == 0 && AppUIState.getIntance().Html5Urls.newScheduledMeetingUrl.Length != 0)
            {
                string query = "?locale=" + Thread.CurrentThread.CurrentCulture.ToString();
                // The template's {0} receives the locale query; for example the culture en-US
                // gives ?locale=en-US.
                url = string.Format(AppUIState.getIntance().Html5Urls.newScheduledMeetingUrl, query);
            }
            if (url.Length == 0)
            {
                log.Error("no schedule meeting url");
                return;
            }
            WebBrowserZoomInvoker.AddZoomInvoker(scheduleWebBrowser);
            scheduleWebBrowser.Navigate(url);
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().CloseScheduleMeetingWindow();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            scheduleWebBrowser.Dispose();
            AppUIState.getIntance().CloseScheduleMeetingWindow();
        }
    }
}
