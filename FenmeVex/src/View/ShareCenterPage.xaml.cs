/*
 * A page hosting the share center web page. OpenShareCenterWebBrowser loads the share center link
 * with the current locale and attaches page zoom. The Navigating handler, hooked in the
 * constructor, catches play links.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Navigation;
using log4net;

namespace FenmeVex.View
{
    /// <summary>
    /// The share center's list page; an item's play link opens in the play window.
    /// </summary>
    public partial class ShareCenterPage : Page
    {
        private static ILog log = LogManager.GetLogger(typeof(ShareCenterPage).Name);

        public ShareCenterPage()
        {
            InitializeComponent();
            shareCenterWebBrowser.Navigating += WebBrowser_Navigating;
        }

        public void OpenShareCenterWebBrowser()
        {
            string url = AppUIState.getIntance().Html5Urls.shareCenterUrl;
            if (url.Length == 0)
            {
                log.Error("no share center url");
                return;
            }
            WebBrowserZoomInvoker.AddZoomInvoker(shareCenterWebBrowser);
            shareCenterWebBrowser.Navigate(string.Format(url, "?locale=" + Thread.CurrentThread.CurrentCulture.ToString()));
        }

        private void WebBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // A link whose path ends in /play is not followed in this browser. Its full address is
            // stored in AppUIState and the play window is opened instead; any other link navigates
            // as usual.
            if (e.Uri != null && e.Uri.AbsolutePath.EndsWith("/play"))
            {
                e.Cancel = true;
                AppUIState.getIntance().ShareCenterUrl = e.Uri.AbsoluteUri;
                AppUIState.getIntance().OpenShareCenterPlayWindow();
            }
        }
    }
}
