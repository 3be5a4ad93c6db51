/*
 * Hosts a live-broadcast management web page inside a WPF window and turns clicks on two custom
 * link schemes into application actions. The constructor sets up a resize helper and a browser
 * overlay, routes the overlay's navigation events to WebBrowser_Navigating, loads a URL built from
 * shared AppUIState data, and asks Windows to keep the display and system awake. Control-live
 * links pass a room number and live id to AppUIState and open the meeting management window. Call
 * links tear down the page, store the call settings, request call URL info and set mEnterMeeting
 * before closing. Window_Closed reads that flag to decide whether to return to the main control
 * window, then releases the awake request.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Navigation;
using VellaLix;

namespace FenmeVex.View
{
    /// <summary>
    /// HostLiveWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HostLiveWindow : Window
    {
        #region Variable

        private WebBrowserOverlay mWebBrowserOverlay;
         
        /// <summary>
        /// Records whether the last switch out of Normal asked for full screen; in the Maximized
        /// state a full-screen request only takes effect while this is false.
        /// </summary>
        private bool bFullScreen;
        private WindowResizer mResizer;
        /// <summary>
        /// Set only after a complete call link, just before Close, so Window_Closed skips reopening
        /// the main control window.
        /// </summary>
        private bool mEnterMeeting;
        private string mMeetingRoomNumber = string.Empty;

        #endregion

        #region UserFunction
        public HostLiveWindow()
        {
            InitializeComponent();
            mResizer = new WindowResizer(this);
            mWebBrowserOverlay = new WebBrowserOverlay(bdMeetinMgrInRecv);
            // Every navigation reported by the overlay reaches WebBrowser_Navigating, which
            // cancels the custom-scheme links and acts on them.
            mWebBrowserOverlay.DelegateNavigating += new WebBrowserOverlay.delegateBtnClicked(WebBrowser_Navigating);
            OpenHostLiveWebBrowser();

            //
            // 2014/7/4 4:18 
            //                                        禁止屏幕休眠
            Win32.ExecutionFlag Attribure = Win32.ExecutionFlag.Display | Win32.ExecutionFlag.System | Win32.ExecutionFlag.Continus;
            // With the continuous flag included, the request stays in force until replaced;
            // Window_Closed replaces it with the continuous flag alone, which lifts the display
            // and system requirements.
            Win32.SetThreadExecutionState(Attribure);
        }

        /// <summary>
        /// 加载直播管理web url
        /// </summary>
        private void OpenHostLiveWebBrowser()
        {           
            string url = GetHostLiveUrl();
            // If the query or URL template is empty, the overlay is never shown, but the window
            // itself is still shown below.
            if (url.Length != 0)
            {
                mWebBrowserOverlay.Url = url;
                mWebBrowserOverlay.Show();
            }

            this.WindowState = WindowState.Normal;
            this.Show();
        }

        public void CloseHostLiveWeb()
        {
            // The inner browser is disposed first, then the overlay's cache is cleared and the
            // overlay closed.
            this.mWebBrowserOverlay._wb.Dispose();
            this.mWebBrowserOverlay.ClearCache();
            this.mWebBrowserOverlay.Close();
        }


        /// <summary>
        /// 获取直播管理界面的url
        /// </summary>
        /// <returns>直播管理url</returns>
        private string GetHostLiveUrl()
        {
            if (AppUIState.getIntance().HostLiveQuery.Length != 0 &&
                AppUIState.getIntance().Html5Urls.liveHostUrl.Length != 0)
            {
                // The host URL is a format template filled with the query, e.g. template
                // "host?{0}" and query "id=7" give "host?id=7".
                return string.Format(AppUIState.getIntance().Html5Urls.liveHostUrl, AppUIState.getIntance().HostLiveQuery);
            }

            return string.Empty;
        }

        #endregion

        #region SystemEvent

        /// <summary>
        /// 处理监听到的事件,分析是否为客户端预定义的url
        /// </summary>
        /// <param name="e"></param>
        private void WebBrowser_Navigating(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            if (e.Uri != null && e.Uri.Scheme != null)
            {
                if (e.Uri.Scheme.Equals("obnerex-controllive"))
                {
                    // Cancelling stops the browser from trying to load the custom-scheme address
                    // itself.
                    e.Cancel = true;
                    string nemoLivingNum = AnalysisCommon(e.Uri.Query, "confNo=");
                    string nemoLiveId = AnalysisCommon(e.Uri.Query, "liveId=");
                    // Both values must be non-empty; otherwise the link is cancelled and nothing
                    // else happens.
                    if ((nemoLivingNum != null && nemoLivingNum != string.Empty) && (nemoLiveId != null && nemoLiveId != string.Empty))
                    {
                        AppUIState.getIntance().SetMeetingRoomNumber(nemoLivingNum);
                        // Clears any scheduled meeting id left in shared state, so only the live
                        // room number and live id are set for the window opened next.
                        AppUIState.getIntance().ScheduledMeeetingId = string.Empty;
                        AppUIState.getIntance().NemoLiveId = nemoLiveId;
                        AppUIState.getIntance().OpenMeetingMgrWindow(true);                        
                    }
                }
                else if (e.Uri.Scheme.Equals("obnerex-call"))
                {
                    // The page is torn down for every obnerex-call link, before the query is
                    // checked.
                    CloseHostLiveWeb();
                    e.Cancel = true;
                    string nemoLivingNum = AnalysisCommon(e.Uri.Query, "livingNo=");
                    string nemoLiveId = AnalysisCommon(e.Uri.Query, "liveId=");
                    string livingAction = AnalysisCommon(e.Uri.Query, "action=");
                    // All three values are required; if any is empty, the page has already been
                    // closed above but this window stays open.
                    if ((nemoLivingNum != null && nemoLivingNum != string.Empty) && (nemoLiveId != null && nemoLiveId != string.Empty) && (livingAction != null && livingAction != string.Empty))
                    {
                        // Uri.Query keeps its leading '?', so the stored query includes it.
                        AppUIState.getIntance().LiveInfoQuery = e.Uri.Query;
                        AppUIState.getIntance().NemoLiveId = nemoLiveId;
                        AppUIState.getIntance().LiveAction = livingAction;
                        //此处激活呼叫页面
                        AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                        AppUIState.getIntance().CallSessionMode = UICallSessionMode.NemoLive;
                        AppUIState.getIntance().IsScheduledMeeetingControl = false;
                        //进入智能方式会议
                        VellaLix.Service.NemoServiceFactory.getNemoService().restGetCallUrlInfo(nemoLivingNum);
                        // Must be set before Close so the close handling does not send the user
                        // back to the main control window.
                        mEnterMeeting = true;
                        this.Close();     
                    }              
                }
            }
        }

        /// <summary>
        /// 解析分析链接信息
        /// </summary>
        /// <param name="src">源字符串</param>
        /// <param name="filter">过滤字符串</param>
        /// <returns>解析具体数据</returns>
        private string AnalysisCommon(string src, string filter)
        {
            // Finds the first occurrence of filter anywhere in src and returns the text after it
            // up to the next '&', or to the end. With src "?confNo=123&liveId=9", "confNo=" is
            // found at 1, the text from 8 is "123&liveId=9", cut at '&' gives "123"; "liveId="
            // gives "9". A missing key gives an empty string, never null, and values are not
            // URL-decoded.
            string result = string.Empty;
            int filterStrlen = filter.Length;
            int index = src.IndexOf(filter);
            if (index != -1)
            {
                result = src.Substring(index + filterStrlen);
                int endIndex = result.IndexOf("&");
                if (endIndex != -1)
                {
                    result = result.Substring(0, endIndex);
                }
            }

            return result;
        }

        /// <summary>
        /// 标题栏移动事件，可拖动标题栏窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is only valid while the left button is held, so the check keeps it from
            // being called otherwise.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        ///<summary>
        ///标题栏最小化
        ///</summary>
        private void BtnMainMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        ///<summary>
        ///标题栏最大化
        ///</summary>
        private void BtnMainMaximize_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWindowState(false);
        }

        ///<summary>
        ///标题栏关闭系统
        ///</summary>
        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            // Runs the close steps directly instead of calling Close: the main control window is
            // reopened unless a meeting was entered, and the awake request is released.
            this.Window_Closed(sender, e);
        }
        ///<summary>
        ///窗口关闭处理
        ///</summary>

        private void Window_Closed(object sender, EventArgs e)
        {
            // Without a pending meeting, the user goes back to the main control window and its
            // live web page is reloaded.
            if (!mEnterMeeting)
            {
                AppUIState.getIntance().OpenMainControlWindow();
                AppUIState.getIntance().MainControlWindow.InitNemoLiveWeb();
            }            
            AppUIState.getIntance().CloseHostLiveWindow();
            //
            // 2014/7/4 4:51 
            //                                      还原禁止系统休眠状态
            Win32.ExecutionFlag Attribure = Win32.ExecutionFlag.Continus;
            Win32.SetThreadExecutionState(Attribure);
        }

        /// <summary>
        /// 切换界面状态
        /// </summary>
        /// <param name="fullScreen">是否为全屏</param>
        private void SwitchWindowState(bool fullScreen)
        {
            // From Normal, false maximizes and true goes full screen; from Maximized, a first
            // full-screen request goes full screen and anything else restores Normal; Minimized is
            // ignored.
            switch (this.WindowState)
            {
                case WindowState.Normal:
                    this.bFullScreen = fullScreen;
                    if (fullScreen == true)
                    {
                        this.switch2FullScreenState();
                    }
                    else
                    {
                        this.switch2MaxState();
                    }
                    break;
                case WindowState.Maximized:
                    if (fullScreen == true && !this.bFullScreen)
                    {
                        this.bFullScreen = fullScreen;
                        this.switch2FullScreenState();
                    }
                    else
                    {
                        this.switch2NormalState();
                    }
                    break;
                case WindowState.Minimized:
                    break;
                default:
                    break;
            }
        }

        private void switch2MaxState()
        {
            this.WindowState = WindowState.Normal;
            this.WindowState = WindowState.Maximized;
            // The three template images for normal, hover and pressed looks are swapped to restore
            // artwork; switch2NormalState swaps them back to maximize artwork.
            this.changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgRestoreNormal");
            this.changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgRestoreOver");
            this.changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgRestoreClick");
        }

        private void switch2FullScreenState()
        {
            this.WindowState = WindowState.Normal;
            this.WindowState = WindowState.Maximized;
        }

        private void switch2NormalState()
        {
            this.WindowState = WindowState.Normal;
            this.changeButtonImageSource(BtnMainMax, "imageMaxNormal", "imgMaxNormal");
            this.changeButtonImageSource(BtnMainMax, "imageMaxOver", "imgMaxOver");
            this.changeButtonImageSource(BtnMainMax, "imageMaxClick", "imgMaxClick");
        }

        /// <summary>
        /// 改变按钮的不同状态下的图片资源
        /// </summary>
        private void changeButtonImageSource(Button button, String imageName, String sourceName)
        {
            // FindName searches the button's applied template; an image that is not found is
            // skipped, while a missing resource key makes FindResource throw.
            Image buttonImage = button.Template.FindName(imageName, button) as Image;
            if (buttonImage != null)
            {
                buttonImage.Source = (BitmapImage)Application.Current.FindResource(sourceName);
            }
        }

        /// <summary>
        /// 开始窗口大小拖拽
        /// </summary>
        /// <param name="sender"></param>
        private void Resize(object sender, MouseButtonEventArgs e)
        {
            // The resizer was built around this window, and sender is the border element that was
            // pressed, which tells it which edge to drag.
            mResizer.resizeWindow(sender);
        }

        private void DisplayResizeCursor(object sender, MouseEventArgs e)
        {
            mResizer.displayResizeCursor(sender);
        }

        /// <summary>
        /// 重置鼠标样式
        /// </summary>
        /// <param name="sender"></param>
        private void ResetCursor(object sender, MouseEventArgs e)
        {
            mResizer.resetCursor();
        }

        /// <summary>
        /// 窗口拖拽
        /// </summary>
        /// <param name="sender"></param>
        private void Drag(object sender, MouseButtonEventArgs e)
        {
            mResizer.dragWindow();
        }

        #endregion
    }
}
