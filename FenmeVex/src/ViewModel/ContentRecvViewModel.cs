/*
 * Holds the bindable state of one call-session window: who is being called, the call state,
 * password entry, timed notices and the received content image. The on... methods receive call
 * events and update this state. The commands call the Nemo service and the shared AppUIState
 * singleton. Setting State, MsgIncallState or PasswordError to a failure or show value pops a
 * timed notice, and its timeout callback sets the value back. The current call index is kept in
 * AppUIState rather than here, and it is -1 when no call is known.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Media.Imaging;
using System.Drawing;
using log4net;
using static FenmeVex.View.PopupNotify;
using VellaLix.Service;
using FenmeVex.Command;
using WinRTCSDK;
using VellaLix.Module.RestAPI;

namespace FenmeVex.ViewModel
{
    class ContentRecvViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ContentRecvViewModel).Name);

        
        /// <summary>
        /// Milliseconds (5000) that a failure or password-error notice stays up before its clean
        /// callback runs.
        /// </summary>
        private int FAILURE_CLEAN_INTERVAL = 5 * 1000;
        /// <summary>
        /// Both this value and DEFAULT_CLIENT_ID are passed unchanged to startSendContent when
        /// double-stream provisioning is off.
        /// </summary>
        private int DEFAULT_CONTENT_TYEP = 0;
        private int DEFAULT_CLIENT_ID = 0;
        /// <summary>
        /// Counts consecutive failed password results. onPasswordResult sets it back to 0 on the
        /// third failure.
        /// </summary>
        private int mPasswordRetryCount = 0;
        private bool mPasswordError = false;

        /// <summary>
        /// Milliseconds (6000) that an in-call hint stays up before OnTimedMsgIncallCleanCallback
        /// hides it.
        /// </summary>
        private int MSG_INCALL_CLEAN_INTERVAL = 6 * 1000;

        private string mUserDisplayName = string.Empty;
        private string mUserNumber = string.Empty;
        private string mTitle = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Read from application resources when the view model is constructed, so
        /// Application.Current must already hold DefaultErrorTip at that point. reset replaces it
        /// with a reason-specific text.
        /// </summary>
        private string mErrorString = (string)Application.Current.FindResource("DefaultErrorTip");
        private string mMsgString = string.Empty;

        /// <summary>
        /// Owner window passed to every popupNotify call in this class. It has to be set before any
        /// notice can appear.
        /// </summary>
        private System.Windows.Window mWindow;


        private EDeviceType mDeviceType;

        private BitmapImage mDeviceIcon = (BitmapImage)Application.Current.FindResource("meetingRoomIcon");
        /// <summary>
        /// Starts at eCallInit, the same state that the drop, reset and failure-clean paths return
        /// to.
        /// </summary>
        private CallSessionState mState = CallSessionState.eCallInit;
        private MsgIncallShowState mMsgIncallShowState = MsgIncallShowState.MsgIncallHide;

        //view only
        private ObservableCollection<ScreenInfo> mScreenList = new ObservableCollection<ScreenInfo>();
        /// <summary>
        /// Latest content frame. It is set only while State is eCallInContentRecv, and it is
        /// cleared when reception starts or when clearContentImage is called.
        /// </summary>
        private BitmapSource mContentImage = null;

        public ContentRecvViewModel()
        {
        }

        #region public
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
                    RaisePropertyChanged("DeviceType");
                }
            }
        }

        /// <summary>
        /// Has no change notification. Within this class it is only used as the owner of popups.
        /// </summary>
        public System.Windows.Window Window
        {
            get
            {
                return this.mWindow;
            }
            set
            {
                mWindow = value;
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
                // Replacing the collection raises ScreenList. onUpdateScreenList instead refills
                // the existing instance and relies on the collection's own change events.
                mScreenList = value;
                RaisePropertyChanged("ScreenList");
            }
        }


        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                // Null assignments are ignored here and in the other string setters, so the fields
                // never become null. This keeps the Length checks in validatePasswordExecute and
                // openMeetingMgrExecute valid.
                if (value != null && !value.Equals(password))
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public string UserDisplayName
        {
            get
            {
                return mUserDisplayName;
            }
            set
            {
                if (value != null && !value.Equals(mUserDisplayName))
                {
                    mUserDisplayName = value;
                    RaisePropertyChanged("UserDisplayName");
                }
            }
        }

        public string UserNumber
        {
            get
            {
                return mUserNumber;
            }

            set
            {
                if (value != null && !value.Equals(mUserNumber))
                {
                    mUserNumber = value;
                    RaisePropertyChanged("UserNumber");
                }
            }
        }

        public string Title
        {
            get
            {
                return mTitle;
            }
            set
            {
                if (value != null && !value.Equals(mTitle))
                {
                    mTitle = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public CallSessionState State
        {
            get
            {
                return mState;
            }
            set
            {
                if (mState != value)
                {
                    mState = value;
                    RaisePropertyChanged("State");
                    // The notice is raised only on an actual change, so assigning the same failure
                    // state twice shows one popup. ErrorString is read at this moment, so callers
                    // must set it before the failure state, as reset does. The timeout callback
                    // returns State to eCallInit.
                    if (mState == CallSessionState.eCallFailure || mState == CallSessionState.eCallLongInfoFailure)
                    {
                        AppUIState.getIntance().popupNotify(ErrorString, mWindow, 250, FAILURE_CLEAN_INTERVAL, new OnTimeOutCallBack(OnTimedFailureCleanCallBack), 14, 0.80);
                    }
                }
            }
        }

        public MsgIncallShowState MsgIncallState
        {
            get
            {
                return mMsgIncallShowState;
            }
            set
            {

                // Unlike the other setters, there is no equality check here. Assigning a show
                // state again pops another notice even if one is already visible.
                mMsgIncallShowState = value;
                RaisePropertyChanged("MsgIncallState");
                if (mMsgIncallShowState == MsgIncallShowState.MsgIncallShow || mMsgIncallShowState == MsgIncallShowState.MsgIncallLongInfoShow)
                {
                    AppUIState.getIntance().popupNotify(MsgString, mWindow, 224, MSG_INCALL_CLEAN_INTERVAL, new OnTimeOutCallBack(OnTimedMsgIncallCleanCallback), 14, 0.8);
                }
           }
        }

        public string MsgString
        {
            get
            {
                return mMsgString;
            }
            set
            {
                if (value != null && !value.Equals(mMsgString))
                {
                    mMsgString = value;
                    RaisePropertyChanged("MsgString");
                }
            }
        }


        /// <summary>
        /// MsgString is assigned before MsgIncallState because that setter reads MsgString when it
        /// pops the notice. An unknown resource key is logged, and both properties keep their old
        /// values.
        /// </summary>
        public void HintMessageShow(string resource, MsgIncallShowState state)
        {
            try
            {
                this.MsgString = (string)Application.Current.FindResource(resource);
                this.MsgIncallState = state;
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                log.Error("HintMessageShow Resource: " + resource + " Not Found");
                return;
            }
      
        }
        public string ErrorString
        {
            get
            {
                return mErrorString;
            }
            set
            {
                if (value != null && !value.Equals(mErrorString))
                {
                    mErrorString = value;
                    RaisePropertyChanged("ErrorString");
                }
            }
        }

        public bool PasswordError
        {
            get
            {
                return mPasswordError;
            }
            set
            {
                if (value != mPasswordError)
                {
                    mPasswordError = value;
                    RaisePropertyChanged("PasswordError");
                    // Only a change from false to true pops the notice. validatePasswordExecute
                    // and OnPasswordFailureCleanCallback set it back to false so that the next
                    // failure shows again.
                    if (mPasswordError)
                    {
                        String failedTip = (string)Application.Current.FindResource("MeetingPasswordError");
                        AppUIState.getIntance().popupNotify(failedTip, mWindow, 224, FAILURE_CLEAN_INTERVAL, new OnTimeOutCallBack(OnPasswordFailureCleanCallback), 14, 0.8);
                    }
                }
            }
        }

        public BitmapSource ContentImage
        {
            get
            {
                return mContentImage;
            }
            set
            {
                mContentImage = value;
                RaisePropertyChanged("ContentImage");
            }
        }
        #endregion

        #region event from SDK
        /// <summary>
        /// Prepares the password prompt: fills the header from the target, clears any earlier entry
        /// and moves to eCallRequirePassword.
        /// </summary>
        public void onValidatPassword(DeviceInfo target)
        {
            log.Info("onValidatPassword " + target.Number);
            this.UserDisplayName = target.DisplayName;
            this.UserNumber = target.Number;
            this.Title = string.Format("{0}({1})", target.DisplayName, target.Number);
            this.DeviceType = target.Type;
            this.Password = string.Empty;
            this.State = CallSessionState.eCallRequirePassword;
        }

        /// <summary>
        /// Returns false only on the third consecutive failure and true in every other case.
        /// </summary>
        public Boolean onPasswordResult(bool succeed)
        {
            log.Info("onPasswordResult " + succeed);
            if (succeed)
            {
                // Builds the dial string for meeting rooms and MCUs from the number, "**", the
                // password and "@CONFNO". For example, number 9001 with password 1234 gives
                // 9001**1234@CONFNO.
                StringBuilder nubmer = new StringBuilder(this.UserNumber);
                if (EDeviceType.EDTCloudMeetingRoom == this.DeviceType || EDeviceType.EDTMCU == this.DeviceType)
                {
                    nubmer.Append("**");
                    nubmer.Append(this.Password);
                    nubmer.Append("@");
                    nubmer.Append("CONFNO");
                    NemoServiceFactory.getNemoService().makeCall(nubmer.ToString(), CallModeManaged.Incall, "", "", true, "");
                }
                else
                {
                    log.Error("onPasswordResult DeviceType error is " + this.DeviceType);
                }

                this.State = CallSessionState.eCalling;
                return true;
            }

            // On failure the prompt is cleared and kept open. Setting eCallRequirePassword again
            // raises nothing when State already has that value.
            this.Password = string.Empty;
            this.State = CallSessionState.eCallRequirePassword;
            this.mPasswordRetryCount++;
            // Trace: the first and second failures leave the count at 1 and 2 and pop the
            // password-error notice. The third failure reaches 3, resets the count to 0 and
            // returns false without a notice.
            if (this.mPasswordRetryCount >= 3)
            {
                this.mPasswordRetryCount = 0;
                return false;
            }

            this.PasswordError = true;

            return true;
        }

        private void OnTimedMsgIncallCleanCallback()
        {
            this.MsgIncallState = MsgIncallShowState.MsgIncallHide;
        }

        /// <summary>
        /// Runs when the failure notice times out. It returns State to idle, then lets AppUIState
        /// clear its own error display.
        /// </summary>
        private void OnTimedFailureCleanCallBack()
        {
            this.State = CallSessionState.eCallInit;
            AppUIState.getIntance().onCallErrorClean();
        }

        private void OnPasswordFailureCleanCallback()
        {
            this.PasswordError = false;
        }


        /// <summary>
        /// Ends the session. The call index is set to -1 in every case. If a call was in progress
        /// (eCalling or eCallConnected), it shows a failure notice and returns false. Otherwise it
        /// moves to eCallInit and returns true.
        /// </summary>
        public Boolean reset(string disconnectReason)
        {
            AppUIState.getIntance().CallIndex = -1;
            log.Info("reset disconnect reason: " + disconnectReason + " State: " + State);

            if (CallSessionState.eCalling == State || CallSessionState.eCallConnected == State)
            {
                string t_txt = string.Empty;
                try
                {
                    // The disconnect reason also serves as a resource key. A null reason uses
                    // DefaultErrorTip, and an unknown key is caught and replaced by the same
                    // default.
                    t_txt = (string)Application.Current.FindResource(disconnectReason ?? "DefaultErrorTip");
                }
                catch (ResourceReferenceKeyNotFoundException error)
                {
                    log.Error("reset Resource: " + disconnectReason + " Not Found, Use Default" + error);
                    t_txt = (string)Application.Current.FindResource("DefaultErrorTip"); // 通用错误
                }

                // Assigned before State so that the notice popped by the State setter shows this
                // text.
                this.ErrorString = t_txt;
                // These reasons select eCallLongInfoFailure. Both failure states pop the same
                // notice in this class and differ only in the State value exposed to bindings.
                if (disconnectReason != null && 
                    (disconnectReason.Equals("PSTN_CONF_CALL") 
                    || disconnectReason.Equals("PSTN_EN_CONF_LOW_BALANCE")
                    || disconnectReason.Equals("PSTN_OFFICE_NEMO_LOW_BALANCE")
                    || disconnectReason.Equals("PSTN_OFFICE_NEMO_UNSUPPORT_DISTRICT")
                    || disconnectReason.Equals("PSTN_EN_NEMO_LOW_BALANCE")
                    || disconnectReason.Equals("OFFICE_NEMO_SESSION_EXCEED")
                    || disconnectReason.Equals("CONF_SESSION_EXCEED")
                    || disconnectReason.Equals("EN_CONF_SESSION_EXCEED_LOW_BALANCE")
                    || disconnectReason.Equals("NORMAL_CONF_SESSION_EXCEED")
                    || disconnectReason.Equals("LARGE_CONF_SESSION_EXCEED")
                    || disconnectReason.Equals("EN_NEMO_SESSION_EXCEED_LOW_BALANCE")
                    || disconnectReason.Equals("OFFICE_NEMO_SESSION_EXCEED_LIMIT_TIME")
                    || disconnectReason.Equals("CONF_SESSION_EXCEED_LIMIT_TIME"))
                   )
                {
                    this.State = CallSessionState.eCallLongInfoFailure;
                }
                else
                {
                    this.State = CallSessionState.eCallFailure;
                }

                return false;
            }
            else
            {
                this.State = CallSessionState.eCallInit;
            }
           
            return true;
        }

        /// <summary>
        /// A null target goes straight to eCallFailure, which pops the notice with whatever
        /// ErrorString currently holds. Otherwise the call index is stored in AppUIState and the
        /// header is filled before State moves to eCalling.
        /// </summary>
        public void onCalling(int callIndex, DeviceInfo target)
        {
            if (target == null)
            {
                log.Info("callSessionVM target is null ");
                this.State = CallSessionState.eCallFailure;
                return;
            }
            log.Info("onCalling " + callIndex + target.Number);
            AppUIState.getIntance().CallIndex = callIndex;
            this.UserDisplayName = target.DisplayName;
            this.UserNumber = target.Number;
            this.Title = string.Format("{0}({1})", this.UserDisplayName, this.UserNumber);
            this.DeviceType = target.Type;
            this.State = CallSessionState.eCalling;
        }

        /// <summary>
        /// A non-empty vcNumber that differs from the known number replaces it and requests call
        /// URL info, whose reply onCallUrlInfo handles. A null, empty or equal number skips the
        /// request.
        /// </summary>
        public void onCallConnected(int callIndex, string vcNumber)
        {
            log.Info("onCallConnected: " + callIndex + " vcNumber: " + vcNumber);
            if (vcNumber != null && vcNumber != string.Empty && this.UserNumber != vcNumber)
            {
                this.UserNumber = vcNumber;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(vcNumber);
            }
            AppUIState.getIntance().CallIndex = callIndex;
            this.State = CallSessionState.eCallConnected;
        }

        /// <summary>
        /// Missing info or a missing display name leaves the name and title unchanged. Title is
        /// rebuilt from the number stored by onCallConnected.
        /// </summary>
        public void onCallUrlInfo(CallUrlInfoResponse info, RestAPIResults err)
        {
            if (info == null || info.displayName == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                return;
            }

            this.UserDisplayName = info.displayName;
            this.Title = string.Format("{0}({1})", this.UserDisplayName, this.UserNumber);
        }

        public void clearContentImage()
        {
            ContentImage = null;
        }
        /// <summary>
        /// Starting reception enters eCallInContentRecv and drops the previous image. Stopping
        /// returns to eCallConnected only if State is still eCallInContentRecv, so any other state
        /// set in the meantime is kept.
        /// </summary>
        public void onContentRecving(Boolean inRecving)
        {
            if (inRecving)
            {
                this.State = CallSessionState.eCallInContentRecv;
                ContentImage = null;
            }
            else
            {
                if (this.State == CallSessionState.eCallInContentRecv)
                {
                    this.State = CallSessionState.eCallConnected;
                }
            }
        }
        /// <summary>
        /// Frames that arrive outside eCallInContentRecv are discarded, so a frame delivered after
        /// reception stops does not show up again.
        /// </summary>
        public void onContentFrameReady(BitmapSource bs)
        {
            if (this.State == CallSessionState.eCallInContentRecv)
            {
                ContentImage = bs;
            }
        }
        #endregion

        #region local My Command
        public void dropCall()
        {
            dropCallExecute();
        }
        /// <summary>
        /// Handles three cases. In a failure or password-prompt state there is no live call, so
        /// State simply returns to eCallInit. With a known call index, the service hangs up and
        /// State becomes eDropping. Without one, a warning is logged and State returns to
        /// eCallInit.
        /// </summary>
        private void dropCallExecute()
        {
            log.Info("dropCall  State:" + State);

            if (CallSessionState.eCallFailure == State ||
                CallSessionState.eCallRequirePassword == State)
            {
                State = CallSessionState.eCallInit;
            }
            else if (-1 != AppUIState.getIntance().CallIndex)
            {
                NemoServiceFactory.getNemoService().hangup(AppUIState.getIntance().CallIndex, "");
                State = CallSessionState.eDropping;
            }
            else
            {
                log.Warn("dropCall invalid AppState.getIntance().CallIndex ");
                State = CallSessionState.eCallInit;
            }

            // The content-send, content-receive and media windows are closed in all three cases.
            // Content-only and media-only calls then reopen the main control window.
            AppUIState.getIntance().CloseContentSendWindow();
            AppUIState.getIntance().CloseContentRecvWindow();
            AppUIState.getIntance().CloseShareMediaWindow();


            if (AppUIState.getIntance().CallType == UIDialType.ContentOnly ||
                AppUIState.getIntance().CallType == UIDialType.MediaOnly)
            {
                AppUIState.getIntance().OpenMainControlWindow();
            }

        }
        private bool CanDropCall()
        {
            return true;
        }
        /// <summary>
        /// Each read creates a new RelayCommand, and CanDropCall always allows execution. The other
        /// command properties follow the same pattern.
        /// </summary>
        public ICommand DropCall
        {
            get
            {
                return new RelayCommand(dropCallExecute, CanDropCall);
            }
        }


        /// <summary>
        /// Rebuilds the list in place, in dictionary enumeration order, with one entry per named
        /// screen rectangle. Two fixed entries follow for file sharing and video sharing, and their
        /// rect is left unset. For example, two screens give a Count of 4.
        /// </summary>
        public void onUpdateScreenList(Dictionary<string, Rectangle> scs)
        {
            ScreenList.Clear();
            foreach (KeyValuePair<string, Rectangle> pair in scs)
            {
                ScreenInfo si = new ScreenInfo();
                si.name = pair.Key;
                si.rect = pair.Value;
                this.ScreenList.Add(si);
            }
            
            //get file share content and media share content
            {
                ScreenInfo si = new ScreenInfo();

                si.name = (string)Application.Current.FindResource("MEDIA_SHARING_FILE");
                ScreenList.Add(si);

                si = new ScreenInfo();
                si.name = (string)Application.Current.FindResource("OTHER_SHARING_VIDEO");
                ScreenList.Add(si);

            }
            
        }


        /// <summary>
        /// Needs a known call index and accepts indexes 0 to Count - 2. The last entry, the
        /// video-sharing item, is never taken here. With two screens (Count 4), indexes 0, 1 and 2
        /// pass, and 2 is the file-sharing entry.
        /// </summary>
        public void shareContentExecute(int index)
        {
            log.Info("shareContentExecute callIndex: " + AppUIState.getIntance().CallIndex
                + ", screen count: " + ScreenList.Count + ",index: " + index);
            if (-1 != AppUIState.getIntance().CallIndex && index < ScreenList.Count -1 && index >= 0)
            {
                Rectangle r = ScreenList.ElementAt(index).rect;
                AppUIState.getIntance().setContentSharingScreen(ScreenList.ElementAt(index).name);

                // The chosen rectangle is handed to the service before sending starts. With double
                // stream enabled, the presentation channel is started, adding content audio when
                // EnableContentAudio is set. Otherwise startSendContent is used with the default
                // ids.
                NemoServiceFactory.getNemoService().setSeleteScreenRect(r);
                AppUIState.getIntance().UIDualStreamSharingType = UIDualStreamSharingType.Screen;

                if (AppUIState.getIntance().ServerProvision.enableDoubleStream)
                {
                    DualStreamModeManaged  workMode = DualStreamModeManaged.eDualStreamModeSend;
                    if (AppUIState.getIntance().EnableContentAudio)
                    {
                        workMode = DualStreamModeManaged.eDualStreamAndContentAudioSend;
                    }
                    NemoServiceFactory.getNemoService().dualStreamStart(AppUIState.getIntance().CallIndex,
                        workMode,
                        DualStreamTypeManaged.eDualStreamPresentationChannel);
                }
                else
                {
                    NemoServiceFactory.getNemoService().startSendContent(AppUIState.getIntance().CallIndex,
                        DEFAULT_CLIENT_ID, DEFAULT_CONTENT_TYEP);
                }

            }
            else
            {
                log.Warn("dropCall invalid AppState.getIntance().CallIndex ");
            }
        }
      
        /// <summary>
        /// Shares directly only when the list holds exactly one entry. With any other count nothing
        /// happens here.
        /// </summary>
        private void prepareContentExecute()
        {
            if (1 == ScreenList.Count)
            {
                shareContentExecute(0);
            }
        }
        private bool CanPrepareContent()
        {
            return true;
        }
        public ICommand PrepareContent
        {
            get
            {
                return new RelayCommand(prepareContentExecute, CanPrepareContent);
            }
        }
        /// <summary>
        /// Acts only when a number is known. The number is handed to AppUIState before the meeting
        /// manager window opens.
        /// </summary>
        private void openMeetingMgrExecute()
        {
            log.Info("openMeetingMgrExecute number: " + this.mUserNumber);
            if (this.mUserNumber.Length > 0)
            {
                AppUIState.getIntance().SetMeetingRoomNumber(this.mUserNumber);
                AppUIState.getIntance().OpenMeetingMgrWindow(false);
            }    
        }
        private bool CanOpenMeetingMgr()
        {
            return true;
        }
        public ICommand OpenMeetingMgr
        {
            get
            {
                return new RelayCommand(openMeetingMgrExecute, CanOpenMeetingMgr);
            }
        }

        private void validatePasswordExecute()
        {
            // Clearing PasswordError first lets a new failure pop its notice again. An empty
            // password sends no validation request.
            PasswordError = false;

            if (this.Password.Length > 0)
            {
                NemoServiceFactory.getNemoService().restValidateCalleePassword(this.UserNumber, this.Password);
            }
        }
        private bool CanValidatePassword()
        {
            return true;
        }
        public ICommand ValidatePassword
        {
            get
            {
                return new RelayCommand(validatePasswordExecute, CanValidatePassword);
            }
        }
        #endregion
    }
}
