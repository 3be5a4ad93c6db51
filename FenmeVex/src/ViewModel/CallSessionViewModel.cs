/*
 * Drives the in-call session window: the callee's identity, the session state, password entry,
 * hint and error popups and the set of screens that can be shared. Properties raise change
 * notifications for binding, and commands forward user actions to the Nemo service and to the
 * AppUIState singleton. A call usually moves from onValidatPassword (callee loaded, password
 * requested) through validatePasswordExecute and onPasswordResult (dial or count failures) to
 * reset (the disconnect reason becomes an error state) or dropCallExecute (teardown). Setting
 * State, MsgIncallState or PasswordError can open a timed popup whose callback resets that
 * property. AppUIState.CallIndex, where -1 means no call, is the shared call handle.
 */
using log4net;
using FenmeVex.Command;
using FenmeVex.View;
using VellaLix.Service;
using VellaLix.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Microsoft.Win32;
using WinRTCSDK;

namespace FenmeVex.ViewModel
{
    class CallSessionViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CallSessionViewModel).Name);

        /// <summary>
        /// The value 5000 is passed to popupNotify as the display interval for failure and
        /// password-error popups, after which their clean-up callbacks run.
        /// </summary>
        private int FAILURE_CLEAN_INTERVAL       = 5 * 1000;
        /// <summary>
        /// The value 6000 is the popupNotify interval for in-call hint messages, after which
        /// OnTimedMsgIncallCleanCallback hides them.
        /// </summary>
        private int MSG_INCALL_CLEAN_INTERVAL    = 6 * 1000;//2016-02-22消息提示时间

        private String mUserDisplayName          = String.Empty;
        private String mUserNumber               = String.Empty;
        private String mTitle                    = String.Empty;
        private String password                  = String.Empty;
        /// <summary>
        /// Starts as the DefaultErrorTip text, so a failure popup shows it unless reset assigns
        /// another. Both resource lookups run at construction, so application resources must
        /// already be loaded.
        /// </summary>
        private String mErrorString              = (String)Application.Current.FindResource("DefaultErrorTip");
        private string mMsgString                = String.Empty;
        private string mHostBtnTxt = (String)Application.Current.FindResource("CtlConfBtnTxt");//3专属界面的主持按钮

        /// <summary>
        /// DEFAULT_CONTENT_TYEP and DEFAULT_CLIENT_ID are never assigned in this class, so
        /// startSendContent receives 0 for both.
        /// </summary>
        private int DEFAULT_CONTENT_TYEP;
        private int DEFAULT_CLIENT_ID;
        /// <summary>
        /// Counts consecutive wrong passwords; onPasswordResult zeroes it and returns false on the
        /// third.
        /// </summary>
        private int mPasswordRetryCount;
        private bool mPasswordError;

        /// <summary>
        /// Passed to every popupNotify call as the popup's window; it stays null until the Window
        /// property is set.
        /// </summary>
        private Window mWindow;

        /// <summary>
        /// Filled by onUpdateScreenList with real screens first and then two fixed entries, so
        /// indices into it are positional.
        /// </summary>
        private ObservableCollection<ScreenInfo> mScreenList = new ObservableCollection<ScreenInfo>();
        private BitmapImage mDeviceIcon          = (BitmapImage)Application.Current.FindResource("meetingRoomIcon");

        private EDeviceType mDeviceType;//目标设备类型
        private CallSessionState mState;
        private MsgIncallShowState mMsgIncallShowState;
        //这是一个构造器
        public CallSessionViewModel()
        {
            // In NemoLive mode the host button shows the live-control text instead of the
            // conference-control text from the field initializer.
            if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive)
            {
                HostBtnTxt = (String)Application.Current.FindResource("CtlLiveBtnTxt");
            }
        }
        public string HostBtnTxt//2016-02-24加的
        {
            get { return mHostBtnTxt; }
            set
            {
                if (value != mHostBtnTxt)
                {
                    mHostBtnTxt = value;
                    this.RaisePropertyChanged("HostBtnTxt");
                }
            }
        }
        public EDeviceType DeviceType
        {
            get
            {
                return mDeviceType;
            }

            set
            {
                if (value != mDeviceType)
                {
                    mDeviceType = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }

        public Window Window
        {
            get
            {
                return mWindow;
            }

            set
            {
                mWindow = value;
            }
        }

        public String Password
        {
            get { return password; }
            set
            {
                // Null and an unchanged value are both ignored, so assigning null keeps the old
                // text and raises nothing; the other string setters below behave the same way.
                if (value != null && !value.Equals(this.password))
                {
                    this.password = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        public ObservableCollection<ScreenInfo> ScreenList
        {
            get
            {
                return mScreenList;
            }

            set
            {
                mScreenList = value;
                this.RaisePropertyChanged("ScreenList");
            }
        }

        public String UserDisplayName           //供左上角的“xx”是您的好友xxx使用
        {
            get { return mUserDisplayName; }
            set
            {
                if (value != null && !value.Equals(this.mUserDisplayName))
                {
                    this.mUserDisplayName = value;
                    this.RaisePropertyChanged("UserDisplayName");
                }
            }
        }

        public String UserNumber
        {
            get { return mUserNumber; }
            set
            {
                if (value != null && !value.Equals(this.mUserNumber))
                {
                    this.mUserNumber = value;
                    this.RaisePropertyChanged("UserNumber");
                }
            }
        }

        public String Title
        {
            get { return mTitle ; }
            set
            {
                if (value != null && !value.Equals(this.mTitle))
                {
                    this.mTitle = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        public CallSessionState State
        {
            get { return mState; }
            set
            {
                // Only a real change acts. Entering either failure state pops ErrorString for
                // FAILURE_CLEAN_INTERVAL, and OnTimedFailureCleanCallBack then returns State to
                // eCallInit. ErrorString must therefore be set before State, as reset does, or the
                // popup shows the previous text.
                if (this.mState != value)
                {
                    this.mState = value;
                    this.RaisePropertyChanged("State");
                    if ((this.mState == CallSessionState.eCallFailure) || (this.mState == CallSessionState.eCallLongInfoFailure))
                    {
                        AppUIState.getIntance().popupNotify(ErrorString, mWindow, 250, FAILURE_CLEAN_INTERVAL, OnTimedFailureCleanCallBack, 14, 0.8); 
                    }
                }
            }
        }

        public MsgIncallShowState MsgIncallState//2016-02-22消息提示可见性
        {
            get { return mMsgIncallShowState; }
            set
            {
                // Unlike the other setters there is no change check, so setting MsgIncallShow
                // again pops the hint again. MsgIncallHide only notifies.
                mMsgIncallShowState = value;
                this.RaisePropertyChanged("MsgIncallState");
                if ((this.mMsgIncallShowState == MsgIncallShowState.MsgIncallShow) || (mMsgIncallShowState == MsgIncallShowState.MsgIncallLongInfoShow))
                {
                    AppUIState.getIntance().popupNotify(MsgString, mWindow, 224, MSG_INCALL_CLEAN_INTERVAL, OnTimedMsgIncallCleanCallback, 14, 0.8);
                }
            }
        }

        public string MsgString//存放消息提示语
        {
            get { return mMsgString; }
            set
            {
                if (value != null && !value.Equals(this.mMsgString))
                {
                    this.mMsgString = value;
                    this.RaisePropertyChanged("MsgString");
                }
            }
        }

        public void HintMessageShow(string resource, MsgIncallShowState state)//显示系统提示语
        {
            // Looks up the text before setting the state so the popup opened by MsgIncallState
            // shows the new message. An unknown key throws before the state changes, so nothing is
            // shown and the miss is only logged.
            try
            {
                MsgString = (String)Application.Current.FindResource(resource);
                MsgIncallState = state;
            }
            catch (System.Windows.ResourceReferenceKeyNotFoundException e)
            {
                log.Error("HintMessageShow Resource: " + resource + " Not Found");
            }
        }

        public String ErrorString
        {
            get { return mErrorString; }
            set
            {
                if (value != null && !value.Equals(this.mErrorString))
                {
                    this.mErrorString = value;
                    this.RaisePropertyChanged("ErrorString");
                }
            }
        }

        public Boolean PasswordError
        {
            get  { return mPasswordError; }
            set
            {
                // A change to true pops the MeetingPasswordError text, and
                // OnPasswordFailureCleanCallback sets it back to false after
                // FAILURE_CLEAN_INTERVAL. Because only changes act, it must be false again before
                // another true can pop; validatePasswordExecute clears it first.
                if ((value != this.mPasswordError))
                {
                    this.mPasswordError = value;
                    this.RaisePropertyChanged("PasswordError");
                    if (mPasswordError)
                    {
                        String str = (String)Application.Current.FindResource("MeetingPasswordError");
                        AppUIState.getIntance().popupNotify(str, mWindow, 224, FAILURE_CLEAN_INTERVAL, OnPasswordFailureCleanCallback, 14, 0.8);
                    }
                }
            }
        }
        //获取目标设备输入密码的接口
        public void onValidatPassword(DeviceInfo target)
        {
            // target must not be null; it is dereferenced here. A callee named "Room A" with
            // number "9001" gets the Title "Room A(9001)". The password is cleared before State
            // moves to eCallRequirePassword so the entry starts empty.
            log.Info("onValidatPassword " + target.Number);
            UserDisplayName = target.DisplayName;
            UserNumber = target.Number;
            Title = String.Format("{0}({1})", target.DisplayName, target.Number);
            DeviceType = target.Type;
            Password = String.Empty;
            State = CallSessionState.eCallRequirePassword;
        }

        //验证设备是否可被访问
        public bool onPasswordResult(bool succeed)
        {
            // Returns false only after the third wrong password in a row, which tells the caller
            // to close the window; every other outcome returns true.
            log.Info("onPasswordResult " + succeed);
            if (succeed)
            {
                StringBuilder sb = new StringBuilder(this.UserNumber);
                // The dial string is the number plus a suffix chosen by device type: "9001@H323"
                // for H323, and "9001@CONFNO" for a cloud meeting room or an unknown type. Other
                // types are only logged and not dialed, yet State still becomes eCalling below.
                if (EDeviceType.EDTCloudMeetingRoom == this.DeviceType || EDeviceType.EDTUnknown == this.DeviceType || EDeviceType.EDTH323 == this.DeviceType)
                {
                    sb.Append("@");
                    if (EDeviceType.EDTH323 == this.DeviceType)
                    {
                        sb.Append("H323");
                    }
                    else
                    {
                        sb.Append("CONFNO");
                    }
                    String nemoLiveId = String.Empty;
                    // The live id is sent only in NemoLive mode; otherwise an empty id is passed.
                    if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive)
                    {
                        nemoLiveId = AppUIState.getIntance().NemoLiveId;
                    }
                    NemoServiceFactory.getNemoService().makeCall(sb.ToString(), CallModeManaged.Incall, String.Empty, nemoLiveId, true, String.Empty);
                }
                else
                {
                    log.Error("onPasswordResult DeviceType error is " + DeviceType);
                }
                this.State = CallSessionState.eCalling;
                return true;
            }
            else
            {
                // Clears the entry and asks for the password again. Attempts 1 and 2 pop the
                // password error and return true, while attempt 3 zeroes the counter and returns
                // false without the popup.
                this.Password = String.Empty;
                this.State = CallSessionState.eCallRequirePassword;
                this.mPasswordRetryCount++;
                if (this.mPasswordRetryCount >= 3)
                {
                    mPasswordRetryCount = 0;
                    return false;//三次输入密码错误，关闭会议控制窗口
                }
                this.PasswordError = true;
            }
            return true;
        }

        private void OnTimedMsgIncallCleanCallback()//隐藏消息提示语
        {
            MsgIncallState = MsgIncallShowState.MsgIncallHide;
        }

        private void OnTimedFailureCleanCallBack()//自动关闭弹出窗
        {
            // Runs when the failure popup expires: the session goes back to idle and AppUIState
            // clears its call-error state.
            State = CallSessionState.eCallInit;
            AppUIState.getIntance().onCallErrorClean();
        }

        private void OnPasswordFailureCleanCallback()//自动关闭提示弹出窗
        {
            this.PasswordError = false;
        }

        //重置窗口
        public Boolean reset(String disconnectReason)
        {
            // The shared call index is cleared first, so later hang-up or share attempts see no
            // active call. Only eCalling or eCallConnected turns into a failure with a popup and
            // returns false; any other state goes to eCallInit and returns true.
            AppUIState.getIntance().CallIndex = -1;
            log.Info("reset disconnect reason: " + disconnectReason + " State: " + State);

            if ((CallSessionState.eCalling == State) || (CallSessionState.eCallConnected == State))
            {
                String err_str = String.Empty;
                try
                {
                    // disconnectReason doubles as a resource key. Null falls back to
                    // DefaultErrorTip, and an unknown key is logged and falls back too.
                    err_str = (String)Application.Current.FindResource(disconnectReason ?? "DefaultErrorTip");
                }
                catch (System.Windows.ResourceReferenceKeyNotFoundException e)
                {
                    log.Error("reset Resource: " + disconnectReason + " Not Found, Use Default" + e);
                    err_str = (String)Application.Current.FindResource("DefaultErrorTip");
                }
                this.ErrorString = err_str;

                //如果弹窗显示内容较长使用这块以下
                if (disconnectReason != null)
                {
                    if (disconnectReason.Equals("PSTN_CONF_CALL") || 
                       disconnectReason.Equals("PSTN_EN_CONF_LOW_BALANCE") || 
                       disconnectReason.Equals("PSTN_OFFICE_NEMO_LOW_BALANCE") ||
                       disconnectReason.Equals("PSTN_OFFICE_NEMO_UNSUPPORT_DISTRICT") ||
                       disconnectReason.Equals("PSTN_EN_NEMO_LOW_BALANCE") ||
                       disconnectReason.Equals("OFFICE_NEMO_SESSION_EXCEED") ||
                       disconnectReason.Equals("CONF_SESSION_EXCEED") ||
                       disconnectReason.Equals("NORMAL_CONF_SESSION_EXCEED") ||
                       disconnectReason.Equals("LARGE_CONF_SESSION_EXCEED") ||
                       disconnectReason.Equals("EN_NEMO_SESSION_EXCEED_LOW_BALANCE") ||
                       disconnectReason.Equals("EN_CONF_SESSION_EXCEED_LOW_BALANCE") ||
                       disconnectReason.Equals("NORMAL_OFFICE_NEMO_SESSION_EXCEED") ||
                       disconnectReason.Equals("HOME_NEMO_SESSION_EXCEED_LIMIT_TIME") ||
                       disconnectReason.Equals("OFFICE_NEMO_SESSION_EXCEED_LIMIT_TIME") ||
                       disconnectReason.Equals("CONF_SESSION_EXCEED_LIMIT_TIME") ||
                       disconnectReason.Equals("NEN_NORMAL_CONF_SESSION_EXCEED") ||
                       disconnectReason.Equals("NORMAL_EN_NEMO_SESSION_EXCEED"))
                    {
                        this.State = CallSessionState.eCallLongInfoFailure;
                    }
                    else
                    {
                        this.State = CallSessionState.eCallFailure;
                    }
                }
                else//如果弹窗显示比较少使用这一块
                {
                    this.State = CallSessionState.eCallFailure;
                }

                return false;
            }
            else
            {
                this.State = CallSessionState.eCallInit;
                return true;
            }
        }

        public void HandsUpExecute()
        {
            // Shows the hint locally, then sends the raise-hand request for the meeting id held in
            // AppUIState.
            HintMessageShow("handsUpRequest",MsgIncallShowState.MsgIncallShow);
            NemoServiceFactory.getNemoService().restHandsup(AppUIState.getIntance().CallMeetingId);
        }

        private Boolean CanHandsUp()
        {
            return true;
        }

        public ICommand HandsUpCmd
        {
            // Each read builds a new RelayCommand. The Can* methods in this class all return true,
            // so every command here is always enabled.
            get { return new RelayCommand(HandsUpExecute, CanHandsUp); }
        }

        public void HandsDownExecute()
        {
            NemoServiceFactory.getNemoService().restHandsdown(AppUIState.getIntance().CallMeetingId);
        }

        private Boolean CanHandsDown()
        {
            return true;
        }

        public ICommand HandsDownCmd
        {
            get { return new RelayCommand(HandsDownExecute, CanHandsDown); }
        }

        private void dropCallExecute()
        {
            log.Info("dropCall " + " State:" + this.State);

            // There are three cases. Failure or a password prompt has no call to hang up, so it
            // goes straight to eCallInit. A valid call index is hung up and the state becomes
            // eDropping. Otherwise the miss is logged and the state goes to eCallInit.
            // eCallLongInfoFailure is not in the first test, so it falls through to the call-index
            // check.
            if ((CallSessionState.eCallFailure == State) || (CallSessionState.eCallRequirePassword == State))
            {
                this.State = CallSessionState.eCallInit;
            }
            else if (-1 != AppUIState.getIntance().CallIndex)
            {
                NemoServiceFactory.getNemoService().hangup(AppUIState.getIntance().CallIndex, String.Empty);
                State = CallSessionState.eDropping;
            }
            else
            {
                log.Warn("dropCall invalid callIndex ");
                State = CallSessionState.eCallInit;
            }
            // In every case the in-call mute flags are cleared, all call-related windows are
            // closed and the main control window is reopened.
            ConferenceCallRecord.GetInstance().InCallMicMute = false;
            ConferenceCallRecord.GetInstance().InCallVideoMute = false;

            AppUIState.getIntance().CloseSettingWindow();
            AppUIState.getIntance().CloseSharingCameraSettingWindow();
            AppUIState.getIntance().CloseShareMediaWindow();
            AppUIState.getIntance().CloseMeetingManagerWindow();
            AppUIState.getIntance().CloseContentRecvWindow();
            AppUIState.getIntance().CloseContentSendWindow();
            AppUIState.getIntance().CloseCallSessionWindow();
            AppUIState.getIntance().OpenMainControlWindow();//打开主会控窗口
            if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive)
            {
                AppUIState.getIntance().MainControlWindow.InitNemoLiveWeb();
            }
            // Leaves the devices idle: the primary camera is muted and the speaker and microphone
            // are unmuted.
            NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, true);
            NemoServiceFactory.getNemoService().SetSpeakerMute(false);
            NemoServiceFactory.getNemoService().SetMicMute(false);
        }

        private Boolean CanDropCall()
        {
            return true;
        }

        public ICommand DropCall
        {
            get { return new RelayCommand(dropCallExecute, CanDropCall); }
        }
        //释放资源
        public void dropCall()
        {
            // Runs the same teardown as the DropCall command for callers outside data binding.
            dropCallExecute();
        }
        //更新屏幕列表接口
        public void onUpdateScreenList(Dictionary<string, System.Drawing.Rectangle> scs)
        {
            // Rebuilds the list as one entry per screen, in the dictionary's enumeration order,
            // then a file-sharing entry and an other-video entry with no rect assigned. Two
            // screens give four entries: 0 and 1 are screens, 2 is the file entry and 3 is other
            // video.
            ScreenList.Clear();
            foreach (KeyValuePair<string, System.Drawing.Rectangle> kvp in scs)
            {
                ScreenInfo info = new ScreenInfo();
                info.name = kvp.Key;
                info.rect = kvp.Value;
                ScreenList.Add(info);
            }

            {
                ScreenInfo info = new ScreenInfo();
                info.name = (String)Application.Current.FindResource("MEDIA_SHARING_FILE");
                ScreenList.Add(info);
            }

            {
                ScreenInfo info = new ScreenInfo();
                info.name = (String)Application.Current.FindResource("OTHER_SHARING_VIDEO");
                ScreenList.Add(info);
            }
        }

        public void shareContentExecute(int index)
        {
            log.Info("shareContentExecute callIndex: " + AppUIState.getIntance().CallIndex + ", screen count: " + ScreenList.Count + ",index: " + index);
            
            // Needs an active call and 0 <= index < Count - 1. With four entries, indices 0 to 2
            // pass, including the file-sharing entry, while index 3 is rejected.
            if ((-1 != AppUIState.getIntance().CallIndex) && (index < ScreenList.Count - 1)  && (index >= 0))
            {
                Rectangle rect = ScreenList.ElementAt(index).rect;
                AppUIState.getIntance().setContentSharingScreen(ScreenList.ElementAt(index).name);
                NemoServiceFactory.getNemoService().setSeleteScreenRect(rect);
                AppUIState.getIntance().UIDualStreamSharingType = UIDualStreamSharingType.Screen;

                // With double streams provisioned, a presentation-channel dual stream starts,
                // adding content audio if enabled; otherwise startSendContent is used with the two
                // unassigned defaults.
                if (AppUIState.getIntance().ServerProvision.enableDoubleStream)
                {
                    DualStreamModeManaged mode = DualStreamModeManaged.eDualStreamModeSend;
                    if (AppUIState.getIntance().EnableContentAudio)
                    {
                        mode = DualStreamModeManaged.eDualStreamAndContentAudioSend;
                    }
                    NemoServiceFactory.getNemoService().dualStreamStart(AppUIState.getIntance().CallIndex, mode, DualStreamTypeManaged.eDualStreamPresentationChannel);
                }
                else
                {
                    NemoServiceFactory.getNemoService().startSendContent(AppUIState.getIntance().CallIndex, DEFAULT_CLIENT_ID, DEFAULT_CONTENT_TYEP);
                }
            }
            else
            {
                log.Warn("dropCall invalid AppState.getIntance().CallIndex ");
            }
        }

        private void prepareContentExecute()
        {
            // Acts only when the list holds exactly one entry; for any other count the command
            // does nothing.
            if (ScreenList.Count == 1)
            {
                shareContentExecute(0);
            }
        }

        private Boolean CanPrepareContent()
        {
            return true;
        }

        public ICommand PrepareContent
        {
            get { return new RelayCommand(prepareContentExecute, CanPrepareContent); }
        }

        private void openMeetingMgrExecute()
        {
            log.Info("openMeetingMgrExecute  ");
            // Needs the callee number that onValidatPassword stores; with an empty number nothing
            // opens. The number is handed to AppUIState before the window opens, in live or normal
            // mode.
            if (mUserNumber.Length > 0)
            {
                AppUIState.getIntance().SetMeetingRoomNumber(mUserNumber);
                bool isNemoLive = false;
                if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive)
                {
                    isNemoLive = true;
                }
                AppUIState.getIntance().OpenMeetingMgrWindow(isNemoLive);
            }
        }

        private Boolean CanOpenMeetingMgr()
        {
            return true;
        }

        public ICommand OpenMeetingMgr
        {
            get { return new RelayCommand(openMeetingMgrExecute, CanOpenMeetingMgr); }
        }

        private void openCameraExecute()
        {
            //toggle Video
            log.Info("openCameraExecute  ");
            // Passing false unmutes the primary camera, turning video on; closeCameraExecute
            // passes true.
            NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, false);
        }

        private Boolean CanOpenCamera()
        {
            return true;
        }

        public ICommand OpenCamera
        {
            get { return new RelayCommand(openCameraExecute, CanOpenCamera); }
        }

        private void closeCameraExecute()
        {
            //toggle Video
            log.Info("closeCameraExecute  ");
            NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, true);
        }

        private Boolean CanCloseCamera()
        {
            return true;
        }

        public ICommand CloseCamera
        {
            get { return new RelayCommand(closeCameraExecute, CanCloseCamera); }
        }

        private void unMuteMicExecute()
        {
            log.Info("unMuteMicExecute  ");
            // SetMicMute(false) unmutes and SetMicMute(true) in muteMicExecute mutes; neither
            // touches the speaker.
            NemoServiceFactory.getNemoService().SetMicMute(false);
        }

        private Boolean CanUnMuteMic()
        {
            return true;
        }

        public ICommand UnMuteMic
        {
            get { return new RelayCommand(unMuteMicExecute, CanUnMuteMic); }
        }

        private void muteMicExecute()
        {
            log.Info("muteMicExecute  ");
            NemoServiceFactory.getNemoService().SetMicMute(true);
        }

        private Boolean CanMuteMic()
        {
            return true;
        }

        public ICommand MuteMic
        {
            get { return new RelayCommand(muteMicExecute, CanMuteMic); }
        }

        private void validatePasswordExecute()
        {
            // PasswordError is cleared first so a later failure can set it true again and pop. An
            // empty password sends no request.
            this.PasswordError = false;
            if (this.Password.Length > 0)
            {
                NemoServiceFactory.getNemoService().restValidateCalleePassword(UserNumber, Password);
            }
        }

        private Boolean CanValidatePassword()
        {
            return true;
        }

        public ICommand ValidatePassword
        {
            get { return new RelayCommand(validatePasswordExecute, CanValidatePassword); }
        }
    }
}
