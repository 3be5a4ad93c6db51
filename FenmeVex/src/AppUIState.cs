/*
 * Singleton that holds the client's session-wide UI state and owns every top-level window,
 * creating each one lazily and setting its field back to null when it closes. As the service
 * observer, it receives callbacks off the UI thread, logs them, and queues private handlers
 * through the dispatcher captured in init. Those handlers open, close, hide or update windows
 * according to call type, call state, content state and dual-stream state. Fields such as
 * mCallState, CallType, UIDualStreamSharingType and the window fields are shared between handlers,
 * so CallType and the sharing type must be set before the matching service events arrive. init
 * must run first on the UI thread; a successful login starts a one-second timer that relabels the
 * screens for sharing, and Logout stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using WinRTCSDK;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using VellaLix.Service.Types;
using VellaLix.Utils.Common;
using FenmeVex.ViewModel;
using System.Windows.Threading;
using System.Drawing;
using System.Timers;
using System.Text.RegularExpressions;
using System.IO;
using log4net;
using FenmeVex.View;
using System.Text;
using System.Windows.Interop;
using System.Diagnostics;

namespace FenmeVex
{
    class AppUIState : INemoServiceObserver
    {
        /// <summary>
        /// Period in milliseconds for the System.Timers.Timer created on a successful login; at
        /// 1000 the screen map is rebuilt roughly once a second for as long as the session lasts.
        /// </summary>
        private int UPATE_SCREEN_LIST_INTERVAL = 1000;
        private LoginWindow mLoginWindow;
        private MainWindow mMainCtlWindow;
        private MeetingManagerWindow mMeetingManagerWindow;
        /// <summary>
        /// Public field copied from callInfo.meetingId when an audio-video call reaches InCall;
        /// nothing in this class clears it when the call ends, so it holds the last connected
        /// meeting's id until the next one.
        /// </summary>
        public string CallMeetingId = string.Empty;
        private CallSessionWindow mCallSessionWindow;
        private ContentSendWindow mContentSendWindow;
        private ContentRecvWindow mContentRecvWindow;
        private UpgradeWindow mUpgradeWindow;
        private HostLiveWindow mHostLiveWindow;
        private ShareCenterPlayWindow mShareCenterPlayWindow;
        private SettingWindow mSettingWindow;
        private SharingCameraSettingWindow mSharingCameraSettingWindow;
        private MediaFileShareWindow mShareMediaWindow;
        private CameraShareWindow mCameraShareWindow;
        private ContentSendFailHintWindow mContentSendFailHintWindow;
        private ConferenceOperationsWindow mConferenceOperationsWindow;
        private ScheduleMeetingWindow mScheduleMeetingWindow;
        /// <summary>
        /// Created in onRestLoginResult only when this is null, then stopped and set back to null
        /// in Logout, which is what gives each login session exactly one running timer.
        /// </summary>
        private Timer updateScreenTimer = null;
        /// <summary>
        /// Maps a display label, either the working-screen label or a numbered share label, to that
        /// screen's rectangle. updateScreenList swaps in a new dictionary on every tick instead of
        /// editing this one, so a reference taken earlier keeps the old layout.
        /// </summary>
        private Dictionary<string, Rectangle> mAllScreenRect = new Dictionary<string, Rectangle>();
        /// <summary>
        /// Label of the screen chosen for content sharing, as passed to setContentSharingScreen; it
        /// is looked up by key in the screen map, so only a label produced by updateScreenList ever
        /// matches.
        /// </summary>
        private string mSharingScreen = string.Empty;
        /// <summary>
        /// URL and name of the newer version found by updateVersionInfo; both keep their earlier
        /// values when a check finds nothing newer.
        /// </summary>
        private string latestVersionUrl = string.Empty;
        private string latestVersionName = string.Empty;
        /// <summary>
        /// Set to true once the local version is found below the server's minimum supported
        /// version; no code in this class sets it back to false.
        /// </summary>
        private bool mandatoryUpgrade = false;
        private Regex verionReg = new Regex(@"^(\d+)\.(\d+)\.(\d+)\.(\d+)$");
        /// <summary>
        /// True only until the first version response is handled. While it is true, a response with
        /// no usable or no newer version is logged and the upgrade window stays closed.
        /// </summary>
        private bool mUpgradeCkeckAuto = true;
        private bool mPrivateCloudVersion = false;
        /// <summary>
        /// The label for the screen holding the call window is read from the application's
        /// resources when the singleton is first constructed, so the resource must already be
        /// loaded by then.
        /// </summary>
        private string mWorkingScreen = (string)Application.Current.FindResource("workingScreen");


        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AppUIState).Name); 

        /// <summary>
        /// The one instance handed out by getIntance, built on its first call.
        /// </summary>
        private static AppUIState gInstance  = null;

        /// <summary>
        /// Null until init copies the login window's dispatcher into it. Every BeginInvoke in the
        /// class goes through this field, so all queued UI work runs on that window's thread.
        /// </summary>
        private System.Windows.Threading.Dispatcher mAppDispatcher;

        /// <summary>
        /// -1 marks that no call index has arrived yet; the CallIndex setter refuses -1, so once a
        /// call has set an index the field never returns to -1.
        /// </summary>
        private int mCallIndex = -1;
        private DeviceInfo mSelectDevice = null;
        /// <summary>
        /// Written first in onCallStateChange_priv from each call-state event; onCallUrlInfo_priv
        /// reads it to decide whether URL info goes to a call window or to the main window.
        /// </summary>
        private CallStateManaged mCallState = CallStateManaged.Idle;
        private bool mIsScheduledMeeetingControl = false;
        /// <summary>
        /// Set before dialing. AudioVideo sends call events to the call session window, MediaOnly
        /// and ContentOnly send them to the content receive window, and any other value skips the
        /// window handling in those branches.
        /// </summary>
        private UIDialType mCallType = UIDialType.AudioVideo;
        private string mSharingLocalCameraLink = string.Empty;
        /// <summary>
        /// Read when the dual stream starts or stops: Screen starts or stops screen capture,
        /// MediaLocal and MediaUrl use the media share window, and any other value uses the camera
        /// share window.
        /// </summary>
        private UIDualStreamSharingType mUIDualStreamSharingType = UIDualStreamSharingType.Screen;
        private string mContentOnlyConnectNum = string.Empty;
        private string mMediaSharingFile = string.Empty;
        private string mMediaSharingPath = string.Empty;
        private DualStreamModeManaged mDualStreamMode = DualStreamModeManaged.Receive;

        /// <summary>
        /// Starts as an empty object rather than null, so readers of ServerProvision and Html5Urls
        /// get defaults before the server has answered.
        /// </summary>
        private ServerProvisionResponse mServerProvision = new ServerProvisionResponse();
        private Html5Urls mHtml5Urls = new Html5Urls();
        private string mLiveConfNo = string.Empty;
        private string mHostLiveQuery = string.Empty;
        private string mLiveId = string.Empty;
        private string mShareCenterUrl = string.Empty;
        private string mMeetingRoomNumber = string.Empty;
        private string mScheduledMeeetingId = string.Empty;
        private string mScheduledMeeetingTitle = string.Empty;
        private string mEditScheduledMeeetingUrl = string.Empty;

        private UserProfile mUserProfile = new UserProfile();
        private bool mUserInEnterprise = true;
        /// <summary>
        /// One list instance for the singleton's lifetime; device list updates clear and refill it,
        /// so a reference obtained from UserDeviceList stays current.
        /// </summary>
        private List<UserDevice> mUserDeviceList = new List<UserDevice>();
        private UICallSessionMode mCallSessionMode;
        private DBLoginUserInfo mLoginUserInfo = new DBLoginUserInfo();

        private string mLiveAction = string.Empty;
        private string mLoginPassword = string.Empty;
        private string mDisplayName = string.Empty;

        private ScheduleMeetingContent mScheduleMeetingContent = new ScheduleMeetingContent();
        private CloudMeetingRoom mCloudMeetingRoom = new CloudMeetingRoom();
        private CommonDebugConfig mCommonDebugConfig = new CommonDebugConfig();
        private ScheduledMeetingMsgType mScheduledMeetingMsgType;

        public bool mNoCallFunction = false;

        public bool EnableContentAudio = false;

        private AppUIState()
        {
        }


        /// <summary>
        /// Lazy singleton with no lock; it must first be reached from one thread, normally the UI
        /// thread during start-up.
        /// </summary>
        public static AppUIState getIntance()
        {
            if(gInstance == null)
            {
                gInstance = new AppUIState();
            }

            return gInstance;
        }

        /// <summary>
        /// Null until init has run, so nothing should queue work through it before then.
        /// </summary>
        public Dispatcher AppDispatcher
        {
            get
            {
               return mAppDispatcher;
            }
        }

        public DeviceInfo SelectedDevice
        {
            get
            {
                return mSelectDevice;
            }
            set
            {
                // A null device is ignored, so the last selected device stays in place.
                if(value != null)
                {
                    mSelectDevice = value;
                }
            }
        }

        public Boolean PrivateCloudVersion
        {
            get
            {
                return mPrivateCloudVersion;
            }
            set
            {
                if(mPrivateCloudVersion != value)
                {
                    mPrivateCloudVersion=value;
                }
            }
        }

        public int CallIndex
        {
            get
            {
                return mCallIndex;
            }
            set
            {
                // -1 is ignored as a value, so CallIndex keeps the last real index once one is
                // set.
                if(-1 != value)
                {
                    mCallIndex = value;
                }
            }
        }

        public UIDialType CallType
        {
            get
            {
                return mCallType;
            }
            set
            {
                mCallType = value;
            }
        }
        /// <summary>
        /// Besides storing the provision, each assignment reads enableDoubleStream and tells the
        /// service whether dual streams are supported, so the value must not be null.
        /// </summary>
        public ServerProvisionResponse ServerProvision
        {
            get
            {
                return mServerProvision;
            }
            set
            {
                mServerProvision = value;
                // The flag is forwarded on every assignment, even when it equals the previous one,
                // so the service setting always mirrors the most recent provision.
                if(mServerProvision.enableDoubleStream)
                {
                    NemoServiceFactory.getNemoService().setDualStreamSupport(true);
                }
                else
                {
                    NemoServiceFactory.getNemoService().setDualStreamSupport(false);
                }
            }
        }
        /// <summary>
        /// Read-only here; onRestHtml5UrlChanged replaces the whole object on the UI thread rather
        /// than changing its contents.
        /// </summary>
        public Html5Urls Html5Urls
        {
            get
            {
                return mHtml5Urls;
            }
        }

        public UIDualStreamSharingType UIDualStreamSharingType
        {
            get
            {
                return mUIDualStreamSharingType;
            }
            set
            {
                mUIDualStreamSharingType = value;
            }
        }

        public string SharingLocalCameraLink
        {
            get
            {
                return mSharingLocalCameraLink;
            }
            set
            {
                // Null is stored as an empty string, so readers of these string properties never
                // get null.
                if ( null == value)
                {
                    value = string.Empty;
                }
                mSharingLocalCameraLink = value;
            }
        }

        public string ContentOnlyConnectNum
        {
            get
            {
                return mContentOnlyConnectNum;
            }
            set{
                    if(  null == value)
                    {
                        value = string.Empty;
                    }
                    mContentOnlyConnectNum = value;
              }
        }

         public string MediaSharingFileName
        {
            get
            {
                return mMediaSharingFile;
            }
            set{
                   if (null == value)
                   {
                        value = string.Empty;
                    }
                    mMediaSharingFile = value;
               }
        }

        public string MediaSharingFilePath
        {
            get
            {
               return mMediaSharingPath;
            }
            set{
                   if(null == value)
                   {
                        value = string.Empty;
                    }
                    mMediaSharingPath = value;
               }
        }

        public DualStreamModeManaged DualStreamMode
        {
            get
            {
                return mDualStreamMode;
            }
            set
            {
                mDualStreamMode = value;
            }
        }

        /// <summary>
        /// Reads and writes the field mLiveConfNo; null is stored as an empty string, as with the
        /// other string properties.
        /// </summary>
        public string LiveInfoQuery
        {
            get
            {
                return mLiveConfNo;
            }
            set{
                   if(  null == value)
                   {
                        value = string.Empty;
                    }
                    mLiveConfNo = value;
              }
        }

        public string HostLiveQuery
        {
            get
            {
                return mHostLiveQuery;
            }
            set
            {
                   if(  null == value)
                   {
                        value = string.Empty;
                   }
                    mHostLiveQuery = value;
            }
        }

        public string NemoLiveId
        {
            get
            {
                   return mLiveId;
            }
            set
            {
                  if(null == value)
                  {
                        value = string.Empty;
                  }
                   mLiveId = value;
            }

        }

        public string ShareCenterUrl
        {
            get
            {
                   return mShareCenterUrl;
            }
            set
            {
                  if(null == value)
                  {
                        value = string.Empty;
                  }
                   mShareCenterUrl = value;
            }

        }
        public string MeetingRoomNumber
        {
            get
            {
                return mMeetingRoomNumber;
            }
            set
            {
                if(null == value)
                {
                    value = string.Empty;
                }
                mMeetingRoomNumber = value;
            }

        }

        public string ScheduledMeeetingId
        {
            get
            {
                return mScheduledMeeetingId;
            }
            set
            {
                if(null == value)
                {
                    value=string.Empty;
                }
                mScheduledMeeetingId = value;
            }
        }
        public string ScheduledMeeetingTitle
        {
            get
            {
                return mScheduledMeeetingTitle;
            }
            set
            {
                if(null == value)
                {
                    value=string.Empty;
                }
                mScheduledMeeetingTitle = value;
            }
        }

        public string EditScheduledMeeetingUrl
        {
            get
            {
                return mEditScheduledMeeetingUrl;
            }
            set
            {
                if(null == value)
                {
                    value = string.Empty;
                }
                mEditScheduledMeeetingUrl = value;
            }
        }

        public bool IsScheduledMeeetingControl
        {
            get
            {
                return mIsScheduledMeeetingControl;
            }
            set
            {
                mIsScheduledMeeetingControl = value;
            }
        }

        public UserProfile UserProfile
        {
            get
            {
                return mUserProfile;
            }
        }

        public bool UserInEnterprise
        {
            get
            {
                return mUserInEnterprise;
            }
        }

        public List<UserDevice> UserDeviceList
        {
            get
            {
                return mUserDeviceList;
            }
        }
        public UICallSessionMode CallSessionMode
        {
            get
            {
                return mCallSessionMode;
            }
            set
            {
                mCallSessionMode = value;
            }
        }

        /// <summary>
        /// Unlike the string properties above, LiveAction, LoginPassword and DisplayName store null
        /// as given instead of turning it into an empty string.
        /// </summary>
        public string LiveAction
        {
            get
            {
                return mLiveAction;
            }
            set
            {
                mLiveAction = value;
            }
        }

        /// <summary>
        /// Also updated by onRestChangedPasswordResult after a successful password change.
        /// </summary>
        public string LoginPassword
        {
            get
            {
                return mLoginPassword;
            }
            set
            {
                mLoginPassword = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return mDisplayName;
            }
            set
            {
                mDisplayName = value;
            }
        }

        /// <summary>
        /// Replaced as a whole by onDBGetLoginUserResult, on the thread that delivers the database
        /// result.
        /// </summary>
        public DBLoginUserInfo LoginUserInfo
        {
            get
            {
                return mLoginUserInfo;
            }
        }

        public ScheduleMeetingContent ScheduleMeetingContent
        {
            get
            {
                return mScheduleMeetingContent;
            }
            set
            {
                mScheduleMeetingContent = value;
            }
        }

        public CloudMeetingRoom CloudMeetingRoom
        {
            get
            {
                return mCloudMeetingRoom;
            }
            set
            {
                mCloudMeetingRoom = value;
            }
        }

        public CommonDebugConfig CommonDebugConfig
        {
            get
            {
                return mCommonDebugConfig;
            }
            set
            {
                mCommonDebugConfig = value;
            }

        }

        public ScheduledMeetingMsgType ScheduledMeetingMsgType
        {
            get
            {
                return mScheduledMeetingMsgType;
            }
            set
            {
                mScheduledMeetingMsgType = value;
            }
        }

        /// <summary>
        /// Window properties create their window on first access; the Close methods null the field
        /// so the next access builds a new window.
        /// </summary>
        public LoginWindow LoginWindow
        {
            get
            { 
                if (null == mLoginWindow)
                {
                    mLoginWindow = new LoginWindow();
                }

                return mLoginWindow; 
            }
        }

        /// <summary>
        /// Becomes true in updateVersionInfo when the local packed version is below the server's
        /// minimum supported version.
        /// </summary>
        public bool MandatoryUpgrade
        {
            get
            {
                return mandatoryUpgrade;
            }

        }

        /// <summary>
        /// Reading this property creates a main window when none exists, while code that reads
        /// mMainCtlWindow directly does not; handlers that must not bring the window back use the
        /// field with a null check.
        /// </summary>
        public MainWindow MainControlWindow
        {
            get
            { 
                if (null == mMainCtlWindow)
                {
                    mMainCtlWindow = new MainWindow();
                }
                return mMainCtlWindow; 
            }
        }

        private MeetingManagerWindow MeetingManagerWindow
        {
            get
            {
                if (null == mMeetingManagerWindow)
                {
                    mMeetingManagerWindow = new MeetingManagerWindow();
                }
                return mMeetingManagerWindow;
            }
        }


        /// <summary>
        /// The call session, content send, content receive and meeting manager windows are reached
        /// from outside only through the Open and Close methods; the event handlers read their
        /// fields directly, so an event never creates one of them.
        /// </summary>
        private CallSessionWindow CallSessionWindow
        {
            get
            { 
                if (null == mCallSessionWindow)
                {
                    mCallSessionWindow = new CallSessionWindow();
                }
                return mCallSessionWindow; 
            }
        }

        private ContentSendWindow CaptureContentWindow
        {
            get { 
                if(null == mContentSendWindow)
                {
                    mContentSendWindow = new ContentSendWindow();
                }
                return mContentSendWindow; 
            }
        }

        private ContentRecvWindow ContentRecvWindow
        {
            get
            {
                if(null == mContentRecvWindow)
                {
                    mContentRecvWindow = new ContentRecvWindow();
                }
                return mContentRecvWindow;
            }
        }

        public UpgradeWindow UpgradeWindow
        {
            get
            {
                if (null == mUpgradeWindow)
                {
                    mUpgradeWindow = new UpgradeWindow();
                }
                return mUpgradeWindow;
            }
        }

        public HostLiveWindow HostLiveWindow
        {
            get
            { 
                if (null == mHostLiveWindow)
                {
                    mHostLiveWindow = new HostLiveWindow();
                }
                return mHostLiveWindow; 
            }
        }

        public ShareCenterPlayWindow ShareCenterPlayWindow
        {
            get
            {
                if(null == mShareCenterPlayWindow)
                {
                    mShareCenterPlayWindow = new ShareCenterPlayWindow();
                }
                return mShareCenterPlayWindow; 
            }
        }
        public SettingWindow SettingWindow
        {
            get
            {
                if(null == mSettingWindow)
                {
                    mSettingWindow = new SettingWindow();
                }
                return mSettingWindow;
            }
        }
        public SharingCameraSettingWindow SharingCameraSettingWindow
        {
            get
            {
                if(null == mSharingCameraSettingWindow)
                {
                    mSharingCameraSettingWindow = new SharingCameraSettingWindow();
                }
                return mSharingCameraSettingWindow; 
            }
        }
        public MediaFileShareWindow ShareMediaWindow
        {
            get
            {
                if(null == mShareMediaWindow)
                {
                    mShareMediaWindow = new MediaFileShareWindow();
                }
                return mShareMediaWindow; 
            }
        }
        public CameraShareWindow ShareCameraWindow
        {
            get
            {
                if(null == mCameraShareWindow)
                {
                    mCameraShareWindow = new CameraShareWindow();
                }
                return mCameraShareWindow; 
            }
        }
        public ContentSendFailHintWindow ContentSendFailHintWindow
        {
            get
            {
                if(null == mContentSendFailHintWindow)
                {
                    mContentSendFailHintWindow = new ContentSendFailHintWindow();
                }
                return mContentSendFailHintWindow; 
            }

        }

        public ConferenceOperationsWindow ConferenceOperationsWindow
        {
            get
            {
                if(null == mConferenceOperationsWindow)
                {
                    mConferenceOperationsWindow = new ConferenceOperationsWindow();
                }
                return mConferenceOperationsWindow;
            }
        }

        public ScheduleMeetingWindow ScheduleMeetingWindow
        {
            get
            {
                if(null == mScheduleMeetingWindow)
                {
                    mScheduleMeetingWindow = new ScheduleMeetingWindow();
                }
                return mScheduleMeetingWindow;
            }
        }

        /// <summary>
        /// The view model's login state is reset before every show, so a window reused after logout
        /// or kick-out starts from its initial state.
        /// </summary>
        public void OpenLoginWindow()
        {
            ((LoginViewModel)LoginWindow.DataContext).InitLoginState();
            LoginWindow.Show();
        }
    
        public void OpenMainControlWindow()
        {
            MainControlWindow.Show();
        }

        public void OpenMeetingManagerWindow()
        {
            MeetingManagerWindow.Show();
        }

        public void OpenCallSessionWindow()
        {
            CallSessionWindow.Show();
        }

        public void OpenContentSendWindow()
        {
            CaptureContentWindow.Show();
        }

        /// <summary>
        /// The flag is passed to the window's Show overload; callers pass true during audio-video
        /// calls and false in content-only or media-only calls.
        /// </summary>
        public void OpenContentRecvWindow(bool isHideToolBar = false)
        {
			ContentRecvWindow.Show(isHideToolBar);
        }

        public void OpenUpgradeWindow()
        {
            UpgradeWindow.ShowWindow();
        }

        /// <summary>
        /// The main window is only hidden, not closed, so its state survives while the host live
        /// window is on screen.
        /// </summary>
        public void OpenHostLiveWindow()
        {
            HostLiveWindow.Show();
            MainControlWindow.Hide();
       }

        public void OpenShareCenterPlayWindow()
        {
            ShareCenterPlayWindow.Show();

        }

        /// <summary>
        /// A new guide window is built on each call and shown modally after the main window is
        /// dimmed; its owner is the main window field, which stays null if the main window was
        /// never created.
        /// </summary>
        public void OpenEnterpriseGuideWindow()
        {
            EnterpriseGuideWindow f = new EnterpriseGuideWindow();
            SetMainWindowShadow(0.9);
            f.Owner = mMainCtlWindow;
            f.ShowDialog();
     
        }

        public void OpenSettingWindow()
        {
            // The owner is the call session window, which may be null, giving an unowned settings
            // window.
            SettingWindow.Owner = mCallSessionWindow;
            SettingWindow.Show();
        }

        public void OpenSharingCameraSettingWindow()
        {
            // Shown modally, but the instance is cached in a field, so
            // CloseSharingCameraSettingWindow is what releases it before the next use.
            SharingCameraSettingWindow.ShowDialog();
        }

        public void OpenShareMediaWindow()
        {
            ShareMediaWindow.Show();
        }

        public void OpenShareCameraWindow()
        {
            ShareCameraWindow.Show();
        }

        public void OpenContentSendFailHintWindow()
        {
            ContentSendFailHintWindow.Show();
        }

        /// <summary>
        /// The main window is dimmed and disabled first, then Init prepares the popup for the
        /// requested type before it is owned by the main window and shown non-modally;
        /// CloseConferenceOperationsWindow restores the main window.
        /// </summary>
        public void OpenConferenceOperationsWindow(CONF_POPWIN_TYPE type)
        {
            SetMainWindowShadow(0.9);
            ConferenceOperationsWindow.Init(type);
            ConferenceOperationsWindow.Owner = mMainCtlWindow;
            ConferenceOperationsWindow.Show();
        }

        /// <summary>
        /// Same order as the conference operations popup: dim, set the owner, Init, then Show;
        /// CloseScheduleMeetingWindow undoes the dimming.
        /// </summary>
        public void OpenScheduleMeetingWindow()
        {
            SetMainWindowShadow(0.9);
            ScheduleMeetingWindow.Owner = mMainCtlWindow;
            ScheduleMeetingWindow.Init();
            ScheduleMeetingWindow.Show();
        }

        /// <summary>
        /// These dialogs are not kept in fields; each call builds a fresh window, and ShowDialog
        /// blocks until the user closes it.
        /// </summary>
        public void OpenTimeErrorWindow()
        {
            LocalTimeErrorWindow f = new LocalTimeErrorWindow();
            SetMainWindowShadow(0.9);
            f.ShowDialog();
        }

        public void OpenPasswordModifyWindow()
        {
            ChangePasswordWindow f = new ChangePasswordWindow();
            SetMainWindowShadow(0.7);
            f.ShowDialog();
        }

        public void OpenScheduleFailWindow()
        {
            ScheduleFailedWindow f = new ScheduleFailedWindow();
            f.Owner = mMainCtlWindow;
            SetMainWindowShadow(0.7);
            f.ShowDialog();
        }

        public void OpenCloudMeetingSettingWindow()
        {
            CloudMeetingSettingWindow f = new CloudMeetingSettingWindow();
            SetMainWindowShadow(0.7);
            f.ShowDialog();
        }

        /// <summary>
        /// Shown with Show, not ShowDialog, so this returns at once and the main window stays
        /// dimmed and disabled until something calls SetMainWindowShadow with 1.
        /// </summary>
        public void OpenScheduledMeetingReminderWindow()
        {
            ScheduledMeetingReminderWindow f = new ScheduledMeetingReminderWindow();
            SetMainWindowShadow(0.9);
            f.Owner = mMainCtlWindow;
            f.Show();
        }

        public void OpenAecDebugWindow()
        {
            AecDebugWindow f = new AecDebugWindow();
            f.ShowDialog();
        }

        /// <summary>
        /// Each Close method closes the window and sets its field to null; the null check makes a
        /// second call do nothing, and the next access through the property builds a new window.
        /// </summary>
        public void CloseMainControlWindow()
        {
            if(null != mMainCtlWindow )
            {
                mMainCtlWindow.Close();
                mMainCtlWindow = null;
            }
        }

        public void CloseMeetingManagerWindow()
        {
            if (null != mMeetingManagerWindow)
            {
                // The embedded web content of the meeting manager is shut down before the window
                // itself closes.
                mMeetingManagerWindow.CloseMeettingMgrWeb();
                mMeetingManagerWindow.Close();
                mMeetingManagerWindow = null;
            }
        }

        public void CloseShareCenterPlayWindow()
        {
            if (null != mShareCenterPlayWindow)
            {
                mShareCenterPlayWindow.CloseShareCenterPlayWeb();
                mShareCenterPlayWindow.Close();
                mShareCenterPlayWindow = null;
            }
        }

        public void CloseHostLiveWindow()
        {
            if(null != mHostLiveWindow)
            {
                mHostLiveWindow.CloseHostLiveWeb();
                mHostLiveWindow.Close();
                mHostLiveWindow = null;
            }
         }

        public void CloseCallSessionWindow()
        {
            if(null != mCallSessionWindow)
            {
                // The call window's layout is cleared before the window closes.
                mCallSessionWindow.InitClearLayout();
                mCallSessionWindow.Close();
                mCallSessionWindow = null;
            }
        }

        public void CloseContentSendWindow()
        {
            if(null != mContentSendWindow)
            {
                mContentSendWindow.Close();
                mContentSendWindow = null;
            }
        }

        public void CloseContentRecvWindow()
        {
            if(null != mContentRecvWindow)
            {
                mContentRecvWindow.Close();
                mContentRecvWindow = null;
            }
        }
        public void CloseUpgradeWindow()
        {
            if (null != mUpgradeWindow)
            {
                mUpgradeWindow.Close();
                mUpgradeWindow = null;
            }
        }

        public void CloseSettingWindow()
        {
            if(null != mSettingWindow)
            {
                mSettingWindow.Close();
                mSettingWindow = null;
            }
        }

        public void CloseSharingCameraSettingWindow()
        {
            if(null != mSharingCameraSettingWindow)
            {
                mSharingCameraSettingWindow.Close();
                mSharingCameraSettingWindow = null;

            }

        }

        public void CloseShareMediaWindow()
        {
            if(null != mShareMediaWindow)
            {
                mShareMediaWindow.Close();

                mShareMediaWindow = null;
            }
        }

        public void CloseShareCameraWindow()
        {
            if(null != mCameraShareWindow)
            {
                mCameraShareWindow.Close();
                mCameraShareWindow = null;
            }
        }

        public void CloseContentSendFailHintWindow()
        {
            if(null != mContentSendFailHintWindow)
            {
                mContentSendFailHintWindow.Close();
                mContentSendFailHintWindow = null;
            }
        }

        public void CloseConferenceOperationsWindow()
        {
            if(null != mConferenceOperationsWindow)
            {
                // Restoring the main window happens before the popup closes so it is enabled again
                // when focus returns.
                SetMainWindowShadow(1);
                mConferenceOperationsWindow.Close();
                mConferenceOperationsWindow = null;
            }
        }

        /// <summary>
        /// This hint window is not cached, so every open instance is found through
        /// Application.Current.Windows; ToList takes a copy first because closing a window while
        /// enumerating the live collection would change that collection.
        /// </summary>
        public void CloseExitContentHintWindow()
        {
            foreach (Window window in Application.Current.Windows.OfType<ExitContentHintWindow>().ToList())
            {
                window.Close();
            }
        }

        public void CloseScheduleMeetingWindow()
        {
            if(null != mScheduleMeetingWindow)
            {
                SetMainWindowShadow(1);
                mScheduleMeetingWindow.Close();
                mScheduleMeetingWindow = null;
            }
        }

        public string LatestVersionUrl
        {
            get
            {
                return latestVersionUrl;
            }
        }
        public string LatestVersionName
        {
            get
            {
                return latestVersionName;
            }
        }

        /// <summary>
        /// The parent is the content receive window for MediaOnly and ContentOnly calls and the
        /// call session window otherwise; a parent that does not exist is skipped.
        /// </summary>
        public void ParentWindowBtnDisable()
        {
           if( CallType == UIDialType.MediaOnly || CallType == UIDialType.ContentOnly)
           {
               if(null != mContentRecvWindow)
               {
                   mContentRecvWindow.DisableSharingBtn();
               }
           }
           else
           {
           
              if(null != mCallSessionWindow)
              {
                  mCallSessionWindow.DisableSharingStatus();
               }

          }
        }

        /// <summary>
        /// Undoes ParentWindowBtnDisable using the same parent choice: the parent returns to its
        /// normal state and its sharing control is enabled again.
        /// </summary>
        public void ParentWindowResume()
        {
           if( CallType == UIDialType.MediaOnly||CallType == UIDialType.ContentOnly)
           {
              if(null != mContentRecvWindow)
              {
                mContentRecvWindow.NormalWindow();
                 mContentRecvWindow.EnableSharingBtn();
               }
            }
            else
            {
                if(null != mCallSessionWindow)
                {
                    mCallSessionWindow.NormalWindow();
                    mCallSessionWindow.EnableSharingStatus();
                }
            }
        }

        /// <summary>
        /// Does nothing when no call session window exists.
        /// </summary>
        public void SetCallWindowEnableStatus(bool isEnable)
        {
            if(null != mCallSessionWindow)
            {
                mCallSessionWindow.SetWindowEnableStatus(isEnable);
            }
        }

        public void ResetMainWindow()
        {
            if (null != mMainCtlWindow)
            {
                mMainCtlWindow.Reset();

            }
        }

        /// <summary>
        /// Any opacity other than 1 dims and disables the main window while a popup is open; 1
        /// restores it, reopens the scheduler browser and brings the window back to normal state.
        /// </summary>
        public void SetMainWindowShadow(double value)
        {
            if (null != mMainCtlWindow)
            {
                mMainCtlWindow.Opacity = value;
                if (value != 1)
                {
                    mMainCtlWindow.IsEnabled = false;
                }
                else
                {
                   mMainCtlWindow.IsEnabled = true;
                   mMainCtlWindow.OpenConferenceSchedulerBrowser();
                   mMainCtlWindow.WindowState = System.Windows.WindowState.Normal;
                   mMainCtlWindow.Show();
               }
            }
     
        }

        /// <summary>
        /// Returns false when there is no call session window, so callers cannot tell a missing
        /// call window from one that reports false.
        /// </summary>
        public bool CameraMuteStatus()
        {
           if (null != mCallSessionWindow)
           {
              return  mCallSessionWindow.GetCameraStatus();
           }
           return false;
        
        }

        /// <summary>
        /// Same dim-and-disable rule as SetMainWindowShadow, but restoring with 1 only re-enables
        /// the login window; it is not shown again or restored from minimized.
        /// </summary>
        public void SetLoginWindowShadow(double value)
        {
            if(null != mLoginWindow)
            {
                mLoginWindow.Opacity = value;
                if (value != 1)
                {
                    mLoginWindow.IsEnabled = false;
                }
                else
                {
                   mLoginWindow.IsEnabled = true;
                }
            }
        }

        public void init()
        {
             // The login window's dispatcher becomes the UI dispatcher for every service callback,
             // so init must run on the UI thread before any event arrives.
             mAppDispatcher = LoginWindow.Dispatcher;
             // Any leftover AEC debug file from an earlier run is removed at start-up, and the
             // common debug file is read before the upgrade check because it decides
             // upgradeEnable.
             DeleteAecDebugConfigFile();
             CheckCommonDebugConfigFile();
             
             // The server address saved in the local database is applied before the REST requests
             // below, so the version, time and user list requests all go to that server.
             NemoServiceFactory.getNemoService().setServerAddress(NemoServiceFactory.getNemoService().dbGetServerAddress());
             if(CommonDebugConfig.upgradeEnable)
             {
                 // The answer comes back through onRestUpgradeEvent and is handled as the
                 // automatic first check in updateVersionInfo; with upgradeEnable false no request
                 // is sent here, and the first response handled later counts as automatic instead.
                 NemoServiceFactory.getNemoService().restGetLatestVersion();
             }
             NemoServiceFactory.getNemoService().restCheckWssTime();
             // The stored login users come back through onDBGetLoginUserListResult, which passes
             // them to the login view model on the dispatcher.
             NemoServiceFactory.getNemoService().dbGetLoginUserList();
             LoginWindow.InitLoginWindow();
       }

        /// <summary>
        /// The meeting manager is closed and the main window hidden, then the window for CallType
        /// is opened, being created if needed, before its view model receives the target. With any
        /// other call type the main window stays hidden and no call window opens.
        /// </summary>
        public void onValidatePassword(DeviceInfo target)
        {
            CloseMeetingManagerWindow();
            // The main window field is used without a null check, so this path expects the main
            // window to exist.
            mMainCtlWindow.Hide();

            if ( UIDialType.AudioVideo == CallType)
            {
                OpenCallSessionWindow();
                ((CallSessionViewModel)mCallSessionWindow.DataContext).onValidatPassword(target);
            }
            else if(UIDialType.MediaOnly == CallType || UIDialType.ContentOnly == CallType)
            {
                OpenContentRecvWindow(false);
                ((ContentRecvViewModel)mContentRecvWindow.DataContext).onValidatPassword(target);
            }
        }

        /// <summary>
        /// Goes through the property, so null is stored as an empty string.
        /// </summary>
        public void SetMeetingRoomNumber(string vcNumber)
        {
            MeetingRoomNumber = vcNumber;
        }

        /// <summary>
        /// The window is shown before its web browser is opened with the live-control flag.
        /// </summary>
        public void OpenMeetingMgrWindow(bool isLiveControl)
        {
            OpenMeetingManagerWindow();
            MeetingManagerWindow.OpenMeetingMgrWebBrowser(isLiveControl);
        }

        public void onCallErrorClean()
        {
            // Cleanup is queued to the dispatcher so this can be called from any thread.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                CloseCallSessionWindow();
                CloseMeetingManagerWindow();
                CloseContentRecvWindow();
                CloseContentSendWindow();
                // The main window is reopened last, after every call window is gone, so it ends up
                // as the visible window.
                OpenMainControlWindow();

            }));
        }

        public void Logout()
        {
            // The screen poll timer is stopped before the windows close so a pending tick does not
            // touch windows being torn down.
            if (updateScreenTimer != null)
            {
                updateScreenTimer.Stop();
                updateScreenTimer = null;
            }
            // The main window's own logout runs before it closes; because MainControlWindow is the
            // lazy property, a Logout with no main window open first creates one.
            MainControlWindow.logout();
            CloseMainControlWindow();
            CloseMeetingManagerWindow();
            // OpenLoginWindow resets the login view model, so the user sees an initial login
            // screen.
            OpenLoginWindow();
        }

        private bool checkNewVersionExists(string newVersionName)
        {
             string verStr = VersionUtil.getSoftwareVersion();
             log.Info("checkNewVersionExists local version:"+verStr+",new version: "+newVersionName);
             Match match = verionReg.Match(verStr);

             if (!match.Success)
             {
                 log.Warn("can not determine local version with " + verStr);
                 return false;
             }

             Match matchNew = verionReg.Match(newVersionName);
             if (!matchNew.Success)
             {
                 log.Warn("can not determine latest version with " + newVersionName);
                 return false;
             }
             try
            {
                // The pattern has four capture groups plus the whole match, so Groups.Count is 5
                // and i runs from 1 to 4.
                for(int i=1; i<match.Groups.Count; i++)
                {
                   // Parts are parsed as long so a very large build number does not overflow; a
                   // value too big even for long lands in the catch and counts as no new version.
                   long a = long.Parse(match.Groups[i].Value);
                   long b = long.Parse(matchNew.Groups[i].Value);
                   // Only a strictly greater remote part means a newer version; if all four parts
                   // are equal the loop ends and the method falls through to false.
                   if (a < b)
                   {
                       return true;
                   }
                   else if (a > b)
                   {
                        return false;
                   }
                        
                }
            }
            catch (Exception ee)
            {
                log.Warn("fail to parse version "+ee.Message);
            }
            // Equal versions, unparsable strings and parse failures all return false, so no
            // upgrade window opens automatically.
            return false;
        }

        /// <summary>
        /// A new popup is built on each call and not kept; all settings, including the optional
        /// timeout callback, are handed to SetParameter.
        /// </summary>
        public void popupNotify(string content, Window parentWin, int winWidth=250, int timeout=6000, PopupNotify.OnTimeOutCallBack cb=null, int fontSize=14, double opacity=0.8)
        { 
            PopupNotify p = new PopupNotify();
            p.SetParameter(content, parentWin, winWidth, timeout, cb, fontSize, opacity);
        }

        private Dictionary<string ,Rectangle> getAllScreenRect()
        {
             // Example: "A,0,0,1920,1080;B,1920,0,1280,1024;" splits into three pieces, the last
             // one empty, and yields two entries: A at 0,0 sized 1920 by 1080 and B at 1920,0
             // sized 1280 by 1024.
             Dictionary<string ,Rectangle> ret = new Dictionary<string,Rectangle>();
             string str = NemoServiceFactory.getNemoService().getAllScreenInfo();
             // The service string is screens separated by ';', each as "device
             // name,x,y,width,height"; entries with any other field count, including the empty one
             // after a trailing ';', are skipped.
             string[] sArray = str.Split(';'); 
             foreach (string i in sArray)
             {
                // A device name that itself contains a comma yields more than five fields, so that
                // screen is skipped.
                string[] sArray1 = i.Split(',');
                if(sArray1.Length == 5) // device name,x,y,width,height
                {
                   // Int32.Parse throws on a malformed number, and nothing here catches it, so one
                   // bad entry aborts the whole list.
                   int x = Int32.Parse(sArray1[1]);
                   int y = Int32.Parse(sArray1[2]);
                   int width = Int32.Parse(sArray1[3]);
                   int height = Int32.Parse(sArray1[4]);
                   Rectangle rr = new Rectangle(x,y, width, height);
                   // A repeated device name overwrites the earlier entry instead of throwing.
                   ret[sArray1[0]] = rr;
                }
            } 
            return ret;
        }
        private void updateScreenList()
        {
            // The previous map is kept so that the rectangle of the screen being shared can be
            // compared after the rebuild, and the service is told only when that rectangle
            // actually changed.
            var oldScreenRect = mAllScreenRect;
            // A new dictionary is built rather than cleared in place, because the view models are
            // handed this reference and the old map is still needed for comparison below.
            mAllScreenRect = new Dictionary<string, Rectangle>();
            // Stays null when neither call window is visible, and a null here sends every screen
            // down the share-label branch below.
            System.Windows.Forms.Screen screenWithWinFocus = null;

            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;

            if (mCallSessionWindow != null && mCallSessionWindow.IsVisible)
            {
                var wih = new WindowInteropHelper(mCallSessionWindow);
                IntPtr hWnd = wih.Handle;
                screenWithWinFocus = System.Windows.Forms.Screen.FromHandle(hWnd);
            }
            else
            {
                if (mContentRecvWindow != null && mContentRecvWindow.IsVisible)
                {
                    var wih = new WindowInteropHelper(mContentRecvWindow);
                    // Only the call session window or, failing that, a visible content receive
                    // window decides which screen counts as the working screen; with neither
                    // visible every screen gets a numbered share label.
                    IntPtr hWnd = wih.Handle;
                    screenWithWinFocus = System.Windows.Forms.Screen.FromHandle(hWnd);
                }
            }

            // Share labels are numbered from 1 in the order the service lists the screens,
            // skipping the working screen, so with three screens where the second holds the call
            // window the labels are "share 1", working screen, "share 2".
            int sharingScreenIndex = 1;

            var screenList = getAllScreenRect();
            foreach (var item in screenList)
            {
                // The service reports screens by device name, and that name is matched against the
                // Windows Forms screen that holds the call window.
                if (screenWithWinFocus != null && item.Key.Equals(screenWithWinFocus.DeviceName))
                {
                    // Only a screen whose device name equals the focused window's screen gets the
                    // working-screen label; if two entries carried that name, the later one would
                    // replace the earlier under the same key.
                    mAllScreenRect[mWorkingScreen] = item.Value;
                }
                else
                {
                    // The share prefix is looked up in the resources on every pass; with a prefix
                    // P the keys are "P 1", "P 2" and so on.
                    String key = (string)Application.Current.FindResource("shareContent") + " " + sharingScreenIndex.ToString();
                    mAllScreenRect[key] = item.Value;
                    sharingScreenIndex++;
                }

            }

            // Both view models receive the same new dictionary; since the next tick builds another
            // one, what they hold from this tick is never changed afterwards.
            if (mCallSessionWindow != null)
            {
                ((CallSessionViewModel)mCallSessionWindow.DataContext).onUpdateScreenList(mAllScreenRect);
            }
          if (mContentRecvWindow != null)
          {
                ((ContentRecvViewModel)mContentRecvWindow.DataContext).onUpdateScreenList(mAllScreenRect);
            }

            // mSharingScreen holds a display label such as the working screen label or a numbered
            // share label, not a device name, so a reorder of screens can move the same label onto
            // another monitor.
            if (mAllScreenRect.ContainsKey(mSharingScreen))
            {
                // The service is updated only when the shared label exists in both the old and new
                // maps and its rectangle differs. Example: "P 1" was 1920,0,1280,1024 and is now
                // 0,0,1280,1024, so the new rectangle is sent; a label that has just appeared
                // sends nothing.
                if (oldScreenRect.ContainsKey(mSharingScreen))
                {
                    // Rectangle is a value type, so this compares position and size, not identity;
                    // an unchanged layout sends nothing to the service.
                    if (mAllScreenRect[mSharingScreen] != oldScreenRect[mSharingScreen])
                    {
                        NemoServiceFactory.getNemoService().setSeleteScreenRect(mAllScreenRect[mSharingScreen]);
                    }
                }
            }
        }


        private void onUpdateScreenListTimerEv(object source, ElapsedEventArgs e)
        {

            // The timer fires on a thread-pool thread, so the screen scan and window access are
            // marshalled onto the UI dispatcher.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                updateScreenList();
            }));

        }

        /// <summary>
        /// The label is stored as given and has an effect only once it matches a key in the screen
        /// map.
        /// </summary>
        public void setContentSharingScreen(string sc)
        {
            mSharingScreen = sc;
        }

        public void updateVersionInfo(VersionResponse version, RestAPIResults err)
        {
            // A null response or version name means the server check gave nothing usable; the
            // window is shown only when the user started the check, not on the automatic check at
            // startup.
            if(null == version || null == version.versionName)
            {
                log.Error("updateVersionInfo version is null, error: " + err);
                if(!mUpgradeCkeckAuto)
                {
                    OpenUpgradeWindow();
                }
                return;
            }

            if (checkNewVersionExists(version.versionName))
            {
                // Both fields are written only for a newer version, so LatestVersionUrl and
                // LatestVersionName keep an earlier result when a later check finds nothing.
                latestVersionUrl = version.appUrl;
                latestVersionName = version.versionName;
                log.Info("updateVersionInfo latest version url is " + latestVersionUrl +" version name is "+ latestVersionName);
                // When the local version is below the minimum supported one, the upgrade window is
                // put into mandatory mode before it is shown.
                if( checkMiniSupportVersion(version.minSupportVersion) )
                {
                   mandatoryUpgrade = true;
                   log.Info("mandatory upgrade found. logout");
                    ((UpgradeViewModel)UpgradeWindow.DataContext).State = UpgradeState.E_MANDATORY_UPGRADE;
                }
                // ShowDialog blocks this dispatcher callback until the upgrade window closes.
                OpenUpgradeWindow();
            }
            else
            {
                log.Error("updateVersionInfo checkNewVersionExists failure, Rest result: "+err);
                if(!mUpgradeCkeckAuto)
                {
                    OpenUpgradeWindow();
                }
			}
            // Only the first response after start-up counts as automatic; every later response
            // opens the window even when no new version exists.
            mUpgradeCkeckAuto = false;
        }

        private bool checkMiniSupportVersion(int minSupportVersion)
        {
            string verStr = VersionUtil.getSoftwareVersion();
            log.Info("checkNewVersionExists local "+verStr+" "+ "minSupportVersion "+minSupportVersion);
            Match match = verionReg.Match(verStr);
            if (!match.Success)
            {
                log.Warn("can not determine local version with " + verStr);
                return false;
            }


            int localVersionCode = 0; 
             try
            {
                // Only the first three parts are packed, two decimal digits each: 2.3.15.x becomes
                // 2*10000 + 3*100 + 15 = 20315, and the fourth part is ignored.
                for(int i=1; i<4; i++)
                {
                   int a = Int32.Parse(match.Groups[i].Value);
                   // A part of 100 or more spills into the next digit pair, so the packed code is
                   // only comparable while each part stays below 100.
                   localVersionCode = localVersionCode * 100 + a;
                } 
            }
            catch (Exception ee)
            {
                log.Warn("fail to parse version "+ee.Message);
            }

             // If parsing failed partway, localVersionCode holds the parts read so far and is
             // still compared.
             if(localVersionCode < minSupportVersion )
             {
                 return true;
             }
             return false;
        }

        /// <summary>
        /// These observer callbacks have empty bodies, so their events are dropped without logging.
        /// </summary>
        public void onCallException(CallExceptionInfoManaged info)
		{

		}
        public void onIncommingCall(IncomingCallInfoManaged info)
        {
        }
        public void onConfCall(IncomingCallInfoManaged info)
        {
        }
        public void onConfereeStateChanged(ConfereeStateInfoManaged info)
        {
		}
        public void onVideoInputException(VideoExceptionInfoManaged info)
        {
        }

        public void onRecordingStateChanged(RecordStateChangedManaged info)
        {  
           log.Info("onRecordingStateChanged ");
           // The window check runs on the UI thread when the queued delegate executes, so a call
           // window closed between the event and its dispatch simply drops the event.
           mAppDispatcher.BeginInvoke(new Action(delegate()
           {
                  if (mCallSessionWindow != null)
                  {
                    mCallSessionWindow.onRecordingStateChanged(info);
                  }
           }));
        }

         public void onRecordingStateNotification(RecordStateNotifyManaged info)
        {  
           log.Info("onRecordingStateNotification ");
           mAppDispatcher.BeginInvoke(new Action(delegate()
           {
                  if (mCallSessionWindow != null)
                  {
                    mCallSessionWindow.onRecordingStateNotification(info);
                  }
           }));
        }

        public void onCallEventReport(CallEventReportInfoManaged info)
        {

            // The info fields are read for logging on the calling thread before the event is
            // queued.
            log.Info("onCallEventReport callEventType:" + info.callEventType + ",callIndex: " + info.callIndex + ",eventContent: " + info.eventContent);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (mCallSessionWindow != null)
                {
                    mCallSessionWindow.onCallEventReport(info);
                }
            }));
        }

        public void onCallReplace(CallReplaceInfoManaged info)
        {
        }
        /// <summary>
        /// Conference management state goes to both call windows, each only if it exists.
        /// </summary>
        public void onConfMgmtStateChanged(ConfMgmtInfoManaged info)
        {
           log.Info("onConfMgmtStateChanged ");
           mAppDispatcher.BeginInvoke(new Action(delegate()
           {
                  if (mCallSessionWindow != null)
                  {
                    mCallSessionWindow.onConfMgmtStateChanged(info);
                  }

                  if (mContentRecvWindow != null)
                  {
                      mContentRecvWindow.onConfMgmtStateChanged(info);
                  }
           }));

        }
        /// <summary>
        /// Volume and mute changes are only logged; no window is told about them.
        /// </summary>
        public void onAudioVolumeChanged(MediaDevTypeManaged type, int volume, bool bMute)
        {        
            log.Info("onAudioVolumeChanged type: "+type+", volume: " + volume + ", mute: " + bMute);
        }
        public void onMediaDeviceChanged(MediaDevEventParamManaged evtParam)
        {

            // Type and event are copied before queuing and passed to the windows; the queued check
            // reads devEvent again from the same parameter object.
            MediaDevTypeManaged type = evtParam.devType;
            MediaDevEventManaged evt = evtParam.devEvent;
            log.Info("onMediaDeviceChanged type: " + type + ", evt: " + evt);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                  // SaveDefault events are logged but not forwarded to the windows.
                  if(MediaDevEventManaged.SaveDefault != evtParam.devEvent)
                  {
                      if (mMainCtlWindow != null)
                      {
                          mMainCtlWindow.onMediaDeviceChanged(type, evt);
                      }

                      if (mSettingWindow != null)
                      {
                          mSettingWindow.onMediaDeviceChanged(type, evt);
                      }

                      if (mSharingCameraSettingWindow != null)
                      {
                          mSharingCameraSettingWindow.onMediaDeviceChanged(type, evt);
                      }
                  }
            }));
        }

        public void onRestSDKUserResponse(SDKUserResponse resp, RestAPIResults err)
        {
            
        }
        public void onRestSDKConferenceResponse(SDKConferenceResponse resp, RestAPIResults err)
        {

        }

        public void onLayoutChanged(LayoutChangedInfoManaged info)
        {
            log.Info("onLayoutChanged ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onLayoutChanged_priv(info);
            }));
        }

        private void onLayoutChanged_priv(LayoutChangedInfoManaged info)
        {
            if (mCallSessionWindow != null)
            {
                // The new info object carries only the filtered layout list; any other fields of
                // the incoming info are not copied onto it.
                var  vInfo =new LayoutChangedInfoManaged();
                // The call window shows the people; content entries go to the receive window.
                List<SDKLayoutInfoManaged> vInfos = info.layoutInfos.ToList();
                // ToList made a copy, so RemoveAll leaves info.layoutInfos intact for the content
                // scan below. Example: entries person A, content C, person B give the call window
                // A and B, and the receive window C.
                vInfos.RemoveAll(layoutInfo => layoutInfo.isContent);
                vInfo.layoutInfos = vInfos.ToArray();
                mCallSessionWindow.onVideoLayoutChanged(vInfo);
            }

            // When no entry is content, the receive window gets a new empty layout info rather
            // than null.
            if (mContentRecvWindow != null)
            {
                // The first content entry wins; later content entries are ignored.
                SDKLayoutInfoManaged sharingResource = new SDKLayoutInfoManaged();
                for (int i = 0; i < info.layoutInfos.Length; i++)
                {
                    if (info.layoutInfos[i].isContent)
                    {
                        sharingResource = info.layoutInfos[i];
                        break;
                    }
                }

                mContentRecvWindow.SetContentVideoResource(sharingResource);
            }
        }

        /// <summary>
        /// Device configs are passed to the service directly on the calling thread, without going
        /// through the dispatcher.
        /// </summary>
        public void onAccessServerDeviceConfigChangedNotify(DeviceConfigs configs)
        {
            NemoServiceFactory.getNemoService().setDeviceConfig(configs);
        }
  
        public void onAccessServerScheduleMeetingNotify(ScheduleMeetingContent smContent, ScheduledMeetingMsgType type)
        {
            log.Info("onAccessServerScheduleMeetingNotify ");
            // The window check happens on the UI thread; while either call window exists the
            // notification is dropped, not kept for later.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                // The reminder appears only when neither a call window nor a content receive
                // window exists, so it never interrupts a call.
                if (mCallSessionWindow == null && mContentRecvWindow == null  )
                {
                   ScheduleMeetingContent = smContent;
                   ScheduledMeetingMsgType = type;
                   OpenScheduledMeetingReminderWindow();
                }
            }));
        }

        public void onAccessServerInviteCallNotify(CallUrlInfoResponse callInfo)
        {
            log.Info("onAccessServerInviteCallNotify ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                // An invite from the access server marks the call as scheduled-meeting controlled
                // before the URL info is handled.
                AppUIState.getIntance().IsScheduledMeeetingControl = true;
                // Invites reuse the REST URL-info handler with a Success result, so their routing
                // depends on mCallState just as for REST results.
                onCallUrlInfo_priv(callInfo, RestAPIResults.Success);
            }));
        }

        public void onAccessServerRebootNotify()
        { 
        }

        public void onAccessServerUpgradeNotify()
        {
            log.Info("onAccessServerUpgradeNotify ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                // A server upgrade push only triggers a version check outside calls.
                if (mCallSessionWindow == null && mContentRecvWindow == null)
                {
                    NemoServiceFactory.getNemoService().restGetLatestVersion();
                }
            }));

        }

        /// <summary>
        /// Recording control goes only to the call session window; a content-only or media-only
        /// call ignores it.
        /// </summary>
        public void onAccessServerRecordControlNotify(bool isStart)
        {
            log.Info("onAccessServerRecordControlNotify ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (mCallSessionWindow != null)
                {
                    mCallSessionWindow.RecordControl(isStart);
                }
            }));
        }

        /// <summary>
        /// The call session view model is preferred, and the receive window's view model is used
        /// only when no call session window exists; both start sharing in device mode.
        /// </summary>
        public void onAccessServerContentControlNotify(bool isStart)
        {
            log.Info("onAccessServerContentControlNotify ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (mCallSessionWindow != null)
                {
                    ((CallSessionViewModel)mCallSessionWindow.DataContext).shareContentExecute(SharingMode.SHARING_MODE_DEVICE);
                }
                else if (mContentRecvWindow != null)
                {
                    ((ContentRecvViewModel)mContentRecvWindow.DataContext).shareContentExecute(SharingMode.SHARING_MODE_DEVICE);
                }
            }));
        }

        /// <summary>
        /// A hands-down notice reaches only the call session window.
        /// </summary>
        public void onAccessServerHandDownNotify()
        {
            log.Info("onAccessServerHandDownNotify ");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if(mCallSessionWindow != null)
                {
                   mCallSessionWindow.HandsDown();

                }
            }));

        }

        public void onAccessServerConnChanged(WSConnectionStatus status)
        {
            // The status is logged on the calling thread; the handling below runs on the UI
            // thread.
            log.Info("onAccessServerConnChanged isConnected: " + status.IsConnected + ", ErrorCode:" + status.ErrorCode+",  LocalIP: "+status.LocalIP);
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onAccessServerConnChanged_priv(status);
            }));
        }

        private void onAccessServerConnChanged_priv(WSConnectionStatus status)
        {
            if (false == status.IsConnected)
            {
                switch (status.ErrorCode)
                {
                    // A login timeout closes both call windows and the main window and shows the
                    // login window; the host live window is left as it is in this case.
                    case WSError.LoginTimeout:
                        {
                            CloseCallSessionWindow();
                            CloseContentRecvWindow();
                            CloseMainControlWindow();
                            OpenLoginWindow();
                        }
                        break;
                    case WSError.TickOut:
                        {
                            CloseHostLiveWindow();
                            CloseCallSessionWindow();
                            CloseContentRecvWindow();

                            // The kick-out flag is set around closing the main window so its close
                            // handling can tell a forced logout apart, and is cleared again before
                            // the login window opens.
                            MainControlWindow.SetKitoutFlag(true);
                            CloseMainControlWindow();
                            MainControlWindow.SetKitoutFlag(false);

                            // OpenLoginWindow creates the login window if needed, so mLoginWindow
                            // is set before onTickout is called.
                            OpenLoginWindow();
                            ((LoginViewModel)mLoginWindow.DataContext).onTickout();
                        }
                        break;
                    // Any other disconnect error only marks the main window as disconnected and
                    // leaves the open windows in place.
                    default:
                        {
                            if (null != mMainCtlWindow)
                            {
                                mMainCtlWindow.setServerConnected(false);
                            }
                        }
                        break;
                }
            }
            else
            {
                // On reconnection the main window, if present, is marked connected; no window is
                // reopened.
                if (null != mMainCtlWindow)
                {
                     mMainCtlWindow.setServerConnected(true);
                }
            }
        }

        public void onRestLoginResult(RestAPIResults result)
        {
            log.Info("onLoginResult RestAPIResults: " + result);

            // Login results arrive off the UI thread; all window work is queued to the dispatcher.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (RestAPIResults.Success == result)
                {
                    // Only the success path hides the login window and starts the timer; the login
                    // view model receives every result, success or not, after this block.
                    mLoginWindow.Hide();
                    Boolean isUpgradeWinActive = false;
                    // The screen poll starts once per session; Logout stops it and clears the
                    // field so the next login creates a new timer.
                    if (updateScreenTimer == null)
                    {
                        // The Elapsed handler is attached once to each new timer, and AutoReset
                        // true keeps it firing every interval until Logout stops it.
                        updateScreenTimer = new Timer();
                        updateScreenTimer.Elapsed += new ElapsedEventHandler(onUpdateScreenListTimerEv); //设置执行方法
                        updateScreenTimer.Interval = UPATE_SCREEN_LIST_INTERVAL;//设置执行间隔时间
                        updateScreenTimer.AutoReset = true;
                        updateScreenTimer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
                        updateScreenTimer.Start();
                    }


                    // When the upgrade window is active, for example during a mandatory upgrade,
                    // the main window is not opened over it.
                    if (null != mUpgradeWindow)
                    {
                        // IsActive is true only while the upgrade window has focus, so an upgrade
                        // window that is open but not focused does not stop the main window from
                        // opening.
                        isUpgradeWinActive = mUpgradeWindow.IsActive;
                    }

                    if (false == isUpgradeWinActive)
                    {
                        OpenMainControlWindow();
                    }

                }

                ((LoginViewModel)mLoginWindow.DataContext).onLoginResult(result);


            }));
        }
        public void onRestLogoutResult(RestAPIResults result)
        {
        }

        /// <summary>
        /// The profile fields are stored on the calling thread; only the window update is queued to
        /// the dispatcher.
        /// </summary>
        public void onRestUserProfileChanged( UserProfile userProfile, bool isEnterprise, string displayName)
        {
            log.Info("onRestUserProfileChanged id: " + userProfile.id + ", profilePicture: " + userProfile.profilePicture + ", roundPicture: " + userProfile.roundPicture);
			mUserProfile = userProfile;
            mUserInEnterprise = isEnterprise;
            mDisplayName = displayName;
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                    // Uses the lazy property, so a main window is created if none exists when the
                    // queued update runs.
                    MainControlWindow.onUserProfileChanged(userProfile);
            }));
        }

        /// <summary>
        /// Device changes pushed by the access server are only logged; the stored device list
        /// changes only through the REST result.
        /// </summary>
        public void onAccessServerUserDeviceChanged(DeviceUpdateOp type, UserDevice device)
        {    
            log.Info("onUserDeviceChanged type: " + type);
        }

        public void onRestUserDeviceListChanged(List<UserDevice> devices, RestAPIResults result)
        {
            log.Info("onRestUserDeviceListChanged RestAPIResults: " + result);

            // A failed result returns before anything is queued, so the stored device list keeps
            // its previous contents.
            if (RestAPIResults.Success != result)
            {
                return;
            }

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onUserDeviceListChanged_priv(devices);
            }));


        }

        private void onUserDeviceListChanged_priv(List<UserDevice> deviceList)
        {
            // The list is cleared in place rather than replaced, so callers holding UserDeviceList
            // see the new contents.
            mUserDeviceList.Clear();
            // A null or empty list leaves the stored list empty after the Clear above.
            if ((null != deviceList) && (deviceList.Count > 0))
            {
                foreach (UserDevice ud in deviceList)
                {
                    mUserDeviceList.Add(ud);
                }
            }
        }

        public void onRestCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults result)
        {

            log.Info("onCloudMeetingListChanged RestAPIResults: " + result);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if ((null != rooms) && (rooms.Count > 0))
                {
                    // Only the first room is kept as the current cloud meeting room; an empty or
                    // null list leaves the previous one.
                    CloudMeetingRoom = rooms[0];
                }

                // The rooms and result are forwarded even when the list is null or the request
                // failed, and the lazy property creates the main window if needed.
                MainControlWindow.onCloudMeetingListChanged(rooms, result);
            }));

        }

        public void onRestCallUrlInfo(CallUrlInfoResponse urlInfo, RestAPIResults result)
        {
            log.Info("onCallUrlInfo RestAPIResults: " + result);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onCallUrlInfo_priv(urlInfo, result);
            }));
        }

        private void onCallUrlInfo_priv(CallUrlInfoResponse urlInfo, RestAPIResults result)
        {


            // URL info goes to the active call window only while in a call; otherwise the main
            // window handles it, which also covers an invite arriving when no call runs.
            if (mCallSessionWindow != null && mCallState==CallStateManaged.InCall)
            {
                mCallSessionWindow.onCallUrlInfo(urlInfo, result);
                return;
            }

            // The receive window is reached through its view model rather than the window, and
            // only while in a call.
            if (mContentRecvWindow != null && mCallState == CallStateManaged.InCall)
            {
                ((ContentRecvViewModel)mContentRecvWindow.DataContext).onCallUrlInfo(urlInfo, result);
                return;
            }

            // Reached when no call is active or no call window exists; the lazy property creates
            // the main window if needed.
            MainControlWindow.onCallUrlInfo(urlInfo, result);

        }


        public void onRestValidatePasswordResult(RestAPIResults result)
        {
            log.Info("onValidatePasswordResult RestAPIResults: " + result);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onValidatePasswordResult_priv(result);
            }));
        }

        private void onValidatePasswordResult_priv(RestAPIResults result)
        {
            if (RestAPIResults.Success == result)
            {
                // The window for the current call type must already exist; the casts run without
                // null checks.
                if (UIDialType.AudioVideo == CallType)
                {
                    ((CallSessionViewModel)mCallSessionWindow.DataContext).onPasswordResult(true);
                }
                else if(UIDialType.MediaOnly == CallType || UIDialType.ContentOnly == CallType)
                {
                    ((ContentRecvViewModel)mContentRecvWindow.DataContext).onPasswordResult(true);
                }

            }
            else
            {

                // With an unexpected call type isHide stays true and all call windows close.
                Boolean isHide = true;
                // onPasswordResult(false) returns whether the window stays, and the negation turns
                // that into isHide; a true return keeps isHide false and leaves the windows open.
                if (UIDialType.AudioVideo == CallType)
                {
                    isHide = !((CallSessionViewModel)mCallSessionWindow.DataContext).onPasswordResult(false);
                }
                else if(UIDialType.MediaOnly == CallType || UIDialType.ContentOnly == CallType)
                {
                    isHide = !((ContentRecvViewModel)mContentRecvWindow.DataContext).onPasswordResult(false);
                }

                // Both call windows are closed whichever one was used, and the main window is
                // shown again.
                if (isHide )
                {
                    CloseCallSessionWindow();
                    CloseContentRecvWindow();
                    OpenMainControlWindow();
                }
                
            }
        }

        public void onCallStateChange(int callIndex, CallInfoManaged callInfo )
        {
            // Only logging happens on the calling thread; the state handling runs on the UI
            // thread.
            log.Info("onCallStateChange state: " + callInfo.callState + ", callIndex: " + callIndex);

            
                mAppDispatcher.BeginInvoke(new Action(delegate()
                {

                    onCallStateChange_priv(callIndex, callInfo);
                }));
        }

        /// <summary>
        /// mCallState is updated before the switch, so onCallUrlInfo_priv sees the new state for
        /// later URL events.
        /// </summary>
        private void onCallStateChange_priv(int callIndex, CallInfoManaged callInfo )
        {  
           mCallState = callInfo.callState;
            switch (mCallState)
            {
                // Idle and Failed share one teardown path.
                case CallStateManaged.Idle:
                case CallStateManaged.Failed: 
                    {
                        // The content send window is closed even when no call index was ever set.
                        CloseContentSendWindow();
                        // Teardown runs only after a call index was set; CallIndex ignores -1, so
                        // once set it is never reset to -1 here.
                        if (-1 != CallIndex)
                        {
                            // The same disconnect reason is handed to both call windows' view
                            // models.
                            string disconnectReason = callInfo.disconnectReason;

                            if (null != mCallSessionWindow)
                            {
                                // reset returns whether the window should close; a false result
                                // leaves it open, for instance to show the disconnect reason.
                                if (((CallSessionViewModel)mCallSessionWindow.DataContext).reset(disconnectReason))
                                {
                                    CloseCallSessionWindow();
                                }
                            }

                            if (null != mContentRecvWindow)
                            {

                                if (((ContentRecvViewModel)mContentRecvWindow.DataContext).reset(disconnectReason))
                                {
                                    CloseContentRecvWindow();
                                }

                            }

                            CloseMeetingManagerWindow();
                        }
                    }
                    break;
                // PreCallInit and Dialing share this path, so a window opened on PreCallInit is
                // reused when Dialing follows, because the lazy properties create a window only
                // when its field is null.
                case CallStateManaged.PreCallInit:
                case CallStateManaged.Dialing:
                    {
                        CloseMeetingManagerWindow();

                        // mMainCtlWindow is used without a null check, so a dialing state is
                        // expected only while the main window exists.
                        mMainCtlWindow.Hide();
                        // With any other call type the main window is hidden and no call window
                        // opens.
                        if (UIDialType.AudioVideo == CallType)
                        {
                            OpenCallSessionWindow();
                           mCallSessionWindow.onCalling(callIndex, SelectedDevice);

                        }
                        else if (UIDialType.MediaOnly == CallType || UIDialType.ContentOnly == CallType)
                        {
                            OpenContentRecvWindow(false);
                            ((ContentRecvViewModel)mContentRecvWindow.DataContext).onCalling(callIndex, SelectedDevice);
                        }

                    }
                    break;
                case CallStateManaged.InCall:
                    {
                        // The call window is used directly, which relies on the earlier Dialing or
                        // PreCallInit state having opened it.
                        if (UIDialType.AudioVideo == CallType)
                        {
                            // The meeting id is recorded only for audio-video calls.
                            CallMeetingId = callInfo.meetingId;
                            // The local video mute chosen before the call is applied once the call
                            // connects.
                            if (ConferenceCallRecord.GetInstance().InCallVideoMute)
                            {
                                NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, true);
                            }

                            else
                            {
                                NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, false);
                            }
                            // The toolbar and the window timer are started before the window is
                            // told the call connected, along with its number.
                            mCallSessionWindow.ShowToolBar();
                            mCallSessionWindow.StartTimer();
                            mCallSessionWindow.onCallConnected(callIndex, callInfo.vcNumber);
                        }
                        else if (UIDialType.MediaOnly == CallType || UIDialType.ContentOnly == CallType)
                        {
                            // Only MediaOnly calls switch the service into media-file-share-only
                            // mode; ContentOnly calls connect without it.
                            if (UIDialType.MediaOnly == CallType)
                            {
                                NemoServiceFactory.getNemoService().setMediaFileShareOnlyMode();
                            }
                            mContentRecvWindow.ShowToolBar();
                            mContentRecvWindow.StartTimer();
                            ((ContentRecvViewModel)mContentRecvWindow.DataContext).onCallConnected(callIndex, callInfo.vcNumber);
                        }

                 }
                 break;
                 // mCallState has already been updated for these states, even though no window
                 // changes.
                 default:
                     log.Warn("receive invalid call state " + mCallState);
                     break;
            }

        }

        public void onContentStateChange(ContentStateInfoManaged contentStateInfo)
        {
            // A null state info is rejected before anything is queued.
            if (null == contentStateInfo)
            {
                log.Warn("onContentStateChange: contentStateInfo is null.");
                return;
            }
            log.Info("onContentStateChange contentState:" + contentStateInfo.contentState);
          
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onContentStateChange_priv(contentStateInfo);
            }));
        }

        private void onContentStateChange_priv(ContentStateInfoManaged contentStateInfo)
        {
           
            // Sending content minimizes the call window and hides any receive window so they do
            // not cover the captured screen.
            if (ContentStateManaged.Connected == contentStateInfo.contentState)
            {
                if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                {
                    if (null != mContentRecvWindow)
                    {
                        mContentRecvWindow.Hide();
                    }

                    if (null != mCallSessionWindow )
                    {
                        mCallSessionWindow.MinimizeWindow();
                    }
       
                }
                else
                {
                    // In ContentOnly and MediaOnly calls the receive window serves as the call
                    // window and is used without a null check, so it must exist.
                    mContentRecvWindow.MinimizeWindow();
                }

                // The send window is closed and reopened so it always starts fresh for a new
                // sending session.
                CloseContentSendWindow();
                OpenContentSendWindow();

            }
            else if (ContentStateManaged.ContentState_Resumed == contentStateInfo.contentState)
            {

                // When receiving resumes, any send window is closed before the receive window
                // opens.
                CloseContentSendWindow();

                if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                {
                    // During a normal audio-video call the receive window opens with its toolbar
                    // hidden; in content-only or media-only calls it is the main call window and
                    // keeps it.
                    OpenContentRecvWindow(true);
                }
                else
                {
                    OpenContentRecvWindow(false);
                }

                ((ContentRecvViewModel)mContentRecvWindow.DataContext).onContentRecving(contentStateInfo.contentState==ContentStateManaged.ContentState_Resumed);
            }
            else
            {
                // Any other content state hides the receive window in audio-video calls, but in
                // content-only or media-only calls, where it is the call window, it stays open and
                // only its image is cleared.
                if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                {
                    if (null != mContentRecvWindow)
                    {
                        mContentRecvWindow.Hide();
                    }
                }
                else
                {
                    if (null != mContentRecvWindow)
                    {
                        ((ContentRecvViewModel)mContentRecvWindow.DataContext).clearContentImage();
                    }
                }

            }
        }

        public void onContentFrameReady(BitmapSource bs)
        {
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                 // Frames are queued at Render priority; one that arrives while the receive window
                 // is closed is dropped.
                 if (null != mContentRecvWindow)
                 {
                     // The field is non-null here, so the ContentRecvWindow property on the next
                     // line returns this same window instead of creating one.
                     mContentRecvWindow.SetContentImageResource();
                     ((ContentRecvViewModel)ContentRecvWindow.DataContext).onContentFrameReady(bs);
                 }
            }),DispatcherPriority.Render);
        }

        /// <summary>
        /// Contacts results are dropped when no main window exists; the lazy property is not used
        /// here.
        /// </summary>
        public void onRestEnterpriseContactsResult(EntContResponse enterpriseContacts, RestAPIResults result)
        {
            log.Info("onEnterpriseContactsResult RestAPIResults: " + result);
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if(null != mMainCtlWindow)
                { 
                    mMainCtlWindow.onEnterContactsEvent( enterpriseContacts,  result);
                }
            }));  
        }

        /// <summary>
        /// Recording authorization results are dropped when no call session window exists.
        /// </summary>
        public void onRestRecordAuthResult(RecordAuthor recordAuthor, RestAPIResults result)
        {
           log.Info("onRecordAuthorResult RestAPIResults: " + result);

           mAppDispatcher.BeginInvoke(new Action(delegate()
           {
               if (null != mCallSessionWindow)
               {
                   mCallSessionWindow.onRestRecordAuthResult(recordAuthor, result);
               }
           }));
        }

         /// <summary>
         /// Storage results are likewise dropped when no call session window exists.
         /// </summary>
         public void onRestChargeStorageResult(ChargeStorage  chargeStorage, RestAPIResults result)
        {
            log.Info("onChargeStorageResult RestAPIResults: " + result);

            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (null != mCallSessionWindow)
                {
                    mCallSessionWindow.onRestChargeStorageResult(chargeStorage, result);
                }
            }));
        }

         public void onRestLocalTimeError(RestAPIResults result)
         {
             log.Info("onRestLocaeTimeResult RestAPIResults: " + result);
             // The time error dialog opens modally whatever result is passed.
             mAppDispatcher.BeginInvoke(new Action(delegate()
             {
                 OpenTimeErrorWindow();

             }));

         }

        public void onRestChangedPasswordResult(string newPass, RestAPIResults result)
         {
             log.Info("onRestChangedPasswordResult RestAPIResults: " + result);
             mAppDispatcher.BeginInvoke(new Action(delegate()
             {

                 // The new password replaces the stored one only on success; on failure the old
                 // one stays.
                 if (RestAPIResults.Success == result)
                 {
                     LoginPassword = newPass;
                 }
             }));
        }

        /// <summary>
        /// Log upload results are only logged.
        /// </summary>
        public void onLogUploadResult(bool result, int errorCode)
        {
            log.Info("onLogUploadResult RestAPIResults: " + result + ", errorCode: " + errorCode);
       }

        public void onRestUpgradeEvent(VersionResponse version, RestAPIResults result)
        {
            if (null == version)
            {
                log.Error("onRestUpgradeEvent version is null, RestAPIResults: " + result);

            }
            else
            {
                log.Info("onRestUpgradeEvent version " + version.versionName +".appUrl: " + version.appUrl + ",RestAPIResults: " + result);
            }
            
            // Null and non-null versions are both queued, and updateVersionInfo handles a null
            // version.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                updateVersionInfo(version, result);
                }));
        }

        public void onDBGetLoginUserListResult(List<DBLoginUserInfo> userList)
        {
            // userList.Count is read before the null check, so a null list throws here.
            log.Info("onGetLoginUserListResult size: " + userList.Count);

            if ((null != userList) && (userList.Count != 0))
            {
                mAppDispatcher.BeginInvoke(new Action(delegate()
                {
                    // The login window is checked when the delegate runs; if it was never created,
                    // the list is dropped.
                    if (null != mLoginWindow)
                    {
                        ((LoginViewModel)mLoginWindow.DataContext).onGetLoginUserListResult(userList);
                    }
                    
                }));
            }
        }

        public void onDBGetLoginUserResult(DBLoginUserInfo userInfo)
        {
            log.Info("onGetLoginUserResult userID: " + userInfo.userID+",date: "+userInfo.date);
            // Stored on the calling thread without the dispatcher, replacing the object returned
            // by LoginUserInfo.
            mLoginUserInfo = userInfo;
        }

        public void onDBGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
            // callRecordList.Count is read before the null check, so a null list throws here.
            log.Info("onGetCallRecordInfoListResult size: " + callRecordList.Count);

            if ((null != callRecordList) && (callRecordList.Count != 0))
            {
                mAppDispatcher.BeginInvoke(new Action(delegate()
                {
                    // Uses the lazy property, so the main window is created if needed.
                    MainControlWindow.onGetCallRecordInfoListResult(callRecordList);
                }));

            }
        }

        public void onDBScheduleInfoListResult(List<DBScheduleInfo> scheduleInfoList)
        {      
        }

        public void onStartMotor(CameraOperateManaged info)
        {

        }
        public void onStopMotor()
        {

        }
        public void onStopTiltCamera()
        {

        }
        public void onStopZoom()
        {

        }

        public void onRestNetTestServerChanged(NetTestServer netTestServer)
        {
        }

        public void onRestServerProvisionChanged(ServerProvisionResponse provision, RestAPIResults result)
        {
            
            log.Info("onResServerProvisionChanged result: " + result);
            // Queued at Render priority, ahead of normal-priority work in the dispatcher queue.
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                if (RestAPIResults.Success == result)
                {
                    // Assigning the property also sets dual stream support in the service; a
                    // failed result keeps the old provision.
                    ServerProvision = provision;
                }

            }),DispatcherPriority.Render);
        }
        public void onRestHtml5UrlChanged(Html5Urls h5Urls)
        {
            log.Info("onRestHtml5UrlChanged");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                // The URLs are replaced before the main window's scheduler browser reopens, so it
                // is rebuilt after the change.
                mHtml5Urls = h5Urls;
                if (null != mMainCtlWindow )
                {
                    mMainCtlWindow.OpenConferenceSchedulerBrowser();
                }

            }), DispatcherPriority.Render);
        }

        public void onMediaDeviceError(MediaDevErrorParamManaged errParam)
        {}
        /// <summary>
        /// Media file events go only to the media share window, and only while it exists.
        /// </summary>
        public void onMediaFileEvent(MediaFileEventArgMananged arg)
        {
           log.Info("onMediaFileEvent");
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                  if(mShareMediaWindow != null)
                  {
                    mShareMediaWindow.onMediaFileEvent(arg);
                  }
            }), DispatcherPriority.Render);
        }
        /// <summary>
        /// Logged on the calling thread and handled at Render priority on the UI thread.
        /// </summary>
        public void onDualStreamStateChanged(int callIndex, DualStreamStateManaged state, DualStreamModeManaged mode, DualStreamReasonManaged reason)
        {
            log.Info("onDualStreamStateChanged callIndex："+callIndex+", state: "+state+", mode: "+mode+", reason: "+reason);
            mAppDispatcher.BeginInvoke(new Action(delegate()
            {
                onDualStreamStateChanged_priv(callIndex, state, mode, reason);
            }), DispatcherPriority.Render);
        }

        void onDualStreamStateChanged_priv(int callIndex, DualStreamStateManaged state, DualStreamModeManaged mode, DualStreamReasonManaged reason)
        {
            // Provisioning and starting are intermediate states; the UI only reacts once the
            // stream has started, failed or is stopping or stopped.
            if(state == DualStreamStateManaged.DualStreamProvisioningMsg || state == DualStreamStateManaged.DualStreamStarting)
            {
                return;
            }

            if (state == DualStreamStateManaged.DualStreamStarted)
            {
                // The sharing type chosen before starting decides which window follows: screen
                // content, a media file or a camera.
                if (UIDualStreamSharingType.Screen == this.UIDualStreamSharingType)
                {
                    // Screen capture starts before the windows are rearranged and the send window
                    // is recreated.
                    NemoServiceFactory.getNemoService().startScreenCapture();

                    if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                    {
                        if (null != mContentRecvWindow)
                        {
                            mContentRecvWindow.Hide();
                        }

                        if (null != mCallSessionWindow )
                        {
                            mCallSessionWindow.MinimizeWindow();
                        }
       
                    }
                    else
                    {
                        mContentRecvWindow.MinimizeWindow();
                    }

                    // The send window is closed and reopened so it starts fresh, as in
                    // onContentStateChange_priv.
                    CloseContentSendWindow();
                    OpenContentSendWindow();
                    return;
                }

                if(UIDualStreamSharingType.MediaLocal == this.UIDualStreamSharingType || UIDualStreamSharingType.MediaUrl == this.UIDualStreamSharingType)
                {
                   // The media file is prepared with the path set earlier in MediaSharingFilePath;
                   // an unset path is passed as an empty string.
                   NemoServiceFactory.getNemoService().mediaFilePrepare(MediaSharingFilePath, 0.5f);

                   OpenShareMediaWindow();
                   return;
                }

                // Any sharing type other than Screen, MediaLocal and MediaUrl falls through to the
                // camera share window.
                OpenShareCameraWindow();
                return;
            }

            // A failed stream only shows the hint window; capture and the share windows are left
            // as they are.
            if(DualStreamStateManaged.DualStreamFailed == state)
            {
                OpenContentSendFailHintWindow();
                return;
            }

            // Every state other than started or failed reaches this point, so capture or the share
            // window is torn down for stopping and stopped alike.
            if (UIDualStreamSharingType.Screen == this.UIDualStreamSharingType)
            {
               // Screen sharing ends by stopping capture; the media and camera share windows are
               // closed instead for the other types.
               NemoServiceFactory.getNemoService().stopScreenCapture();
            }
            else if(UIDualStreamSharingType.MediaLocal == this.UIDualStreamSharingType || UIDualStreamSharingType.MediaUrl == this.UIDualStreamSharingType)
            {
               CloseShareMediaWindow();
            }
            else
            {
               CloseShareCameraWindow();
            }

            // Stopping and the remaining states differ only in how the send and receive windows
            // are handled afterwards.
            if (state == DualStreamStateManaged.DualStreamStopping)
            {
                CloseContentSendWindow();
                // While stopping, if the far end still sends content the receive window is
                // reopened so incoming content stays visible.
                if (mode == DualStreamModeManaged.Receive || mode == DualStreamModeManaged.SendAndReceive)
                {

                   if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                   {
					 OpenContentRecvWindow(true);
				   }
				   else
				   {
					OpenContentRecvWindow(false);
				   }
                   ((ContentRecvViewModel)mContentRecvWindow.DataContext).onContentRecving(true);
               }
            }
            else
            {
                // The send window is closed here only for Stopped; any other state reaching this
                // branch leaves it.
                if (state == DualStreamStateManaged.DualStreamStopped)
                {
                  CloseContentSendWindow();
                }
                        
                       
                // The receive window is then hidden in audio-video calls, or kept with its image
                // cleared in content-only and media-only calls.
                if (UIDialType.ContentOnly != CallType && UIDialType.MediaOnly != CallType)
                {
                    if (null != mContentRecvWindow)
                    {
                        mContentRecvWindow.Hide();
                    }
                }
                else
                {
                    if (null != mContentRecvWindow)
                    {
                        ((ContentRecvViewModel)mContentRecvWindow.DataContext).clearContentImage();
                    }
                }

            }
        }

        /// <summary>
        /// The delay value is only logged.
        /// </summary>
        public void onContentSendLargeDelayDetected(long sendDelay)
        {
            log.Info("onContentSendLargeDelayDetected "+sendDelay);

        }

        public void CreateAecDebugConfigFile()
        {
            // The file sits in the user's profile folder; WriteAllText replaces any existing file,
            // and the text is written with Encoding.Default.
            string cfgFile = Environment.ExpandEnvironmentVariables("%USERPROFILE%") + @"\aelog.config";

            string cfgContent = "Enabled 1\nDumpMask 3\n";

            cfgContent += "All 3\n";

            // init deletes this file on every start, so a file created here lasts only until the
            // next launch.
            File.WriteAllText(cfgFile, cfgContent, Encoding.Default);
         }

        public void DeleteAecDebugConfigFile()
        {
            // Deletion is skipped when the file is missing, so calling this with no file present
            // does nothing.
            string cfgFile = Environment.ExpandEnvironmentVariables("%USERPROFILE%") + @"\aelog.config";
            if (File.Exists(cfgFile))
            {
                File.Delete(cfgFile);
            }
        }

        private void CheckCommonDebugConfigFile()
        {
            // Unlike the AEC file, this one is only read here and is never written or deleted.
            string cfgFile = Environment.ExpandEnvironmentVariables("%USERPROFILE%") + @"\nemoDebug.config";
            try
            {
                if (File.Exists(cfgFile))
                {
                    // Read as UTF-8 JSON; the raw text is logged at debug level.
                    string cfgContent = File.ReadAllText(cfgFile, Encoding.UTF8);
                    log.Debug("common debug file cfgContent:　" + cfgContent);
                    // A file that fails to parse only logs at debug level; the defaults in
                    // CommonDebugConfig then stay in place.
                    CommonDebugConfig debugConfig = (CommonDebugConfig)JsonUtil.toObject(cfgContent, typeof(CommonDebugConfig));
                    if (debugConfig != null)
                    {
                        // The TCP proxy goes to the web proxy setting and the UDP proxy to the
                        // media proxy setting; each needs a non-null config with enable set and a
                        // non-empty host.
                        if (debugConfig.tcpProxyConfig != null && debugConfig.tcpProxyConfig.enable)
                        {
                            // A proxy is set only when enabled and its host is non-empty; the port
                            // is passed as read.
                            if(debugConfig.tcpProxyConfig.host != null && debugConfig.tcpProxyConfig.host.Length>0)
                            {
                                NemoServiceFactory.getNemoService().setWebProxy(debugConfig.tcpProxyConfig.host, debugConfig.tcpProxyConfig.port);
                            }
                        }
                        if (debugConfig.udpProxyConfig != null && debugConfig.udpProxyConfig.enable)
                        {
                            if (debugConfig.udpProxyConfig.host != null && debugConfig.udpProxyConfig.host.Length > 0)
                            {
                                NemoServiceFactory.getNemoService().setMediaProxy(debugConfig.udpProxyConfig.host, debugConfig.udpProxyConfig.port);
                            }
                        }
                        // The parsed config replaces the default only when parsing returned an
                        // object, and the proxies are applied before it is stored.
                        this.CommonDebugConfig = debugConfig;
                    }
                }
            }
            catch (Exception e)
            {
                // The catch also covers file read errors and failures inside the proxy calls; in
                // each case init continues with the upgrade check.
                log.Debug("common debug file error:　" + e.ToString());
            }
        }
    }
}
