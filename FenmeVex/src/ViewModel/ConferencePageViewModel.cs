/*
 * View model for the conference page. It holds the device list, the outgoing call history with a
 * match list filtered by number prefix, the user's own cloud meeting room and profile, and the
 * dial state. The dial and meeting commands write the dial type and session flags to the shared
 * AppUIState and ask the Nemo service for call URL info. onCallUrlInfo turns a reply into either
 * the meeting manager window or a call whose dial string is built from the number and a password,
 * and then records the call. Portrait downloads report back through callbacks that set images on
 * the app dispatcher. A failed URL lookup sets a failure CallState that a one-shot timer clears
 * after five seconds.
 */
using log4net;
using FenmeVex.Model;
using VellaLix.Module.RestAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VellaLix.Service;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Input;
using FenmeVex.Command;
using System.Windows.Media.Imaging;
using System.Web;
using VellaLix.Service.Types;
using System.Timers;
using WinRTCSDK;
using System.Windows;
using System.Windows.Threading;

namespace FenmeVex.ViewModel
{
    class ConferencePageViewModel : ObservableObject
    {
        static readonly ILog log = LogManager.GetLogger(typeof(ConferencePageViewModel).Name);

        /// <summary>
        /// Milliseconds, as System.Timers.Timer.Interval expects: the failure call state is reset
        /// to CallStateInit 5000 ms after it is entered.
        /// </summary>
        const int FAILURE_CLEAN_INTERVAL = 5000;
        /// <summary>
        /// History cap applied when records are loaded from the local database; rows past the first
        /// 128 (newest first) are deleted there. addCallRecord does not trim.
        /// </summary>
        const int MAX_CALL_RECORD_COUNT = 128;

        private ObservableCollection<DeviceDetail> devices;
        /// <summary>
        /// Full outgoing call history, newest first, with at most one record per peer number after
        /// addCallRecord; matchRecord is rebuilt from it.
        /// </summary>
        private ObservableCollection<CallRecord> callRecord;
        /// <summary>
        /// Matches any run of characters other than digits, '.', '#', '@' and '%'; NumberByDial
        /// rejects a value if this finds a match anywhere.
        /// </summary>
        private Regex nonNumberRegex = new Regex("[^0-9.#@%]+");
        private ObservableCollection<CallRecord> matchRecord = new ObservableCollection<CallRecord>();
        private CallRecord currentRecord;
        private String numberByDial = String.Empty;
        private UserCallState mCallState;

        private bool mServerConnected = true;
        private String mMyCloudMeetingName = String.Empty;
        private String mMyCloudMeetingNumber = String.Empty;
        private String mMyCloudMeetingPassword = String.Empty;
        private String mUserDisplayName = String.Empty;
        private String mCellPhoneNumber = String.Empty;
        private String mUserNumber = String.Empty;
        private String mRoundPicture = String.Empty;
        /// <summary>
        /// Read from application resources while the field is initialised, so the view model can
        /// only be built once App resources are loaded.
        /// </summary>
        private BitmapImage mRoundImage = (BitmapImage)App.Current.FindResource("imageDefaulContact");
        private List<UserDevice> userDeviceList;
        private bool mNumberValidate = true;
        /// <summary>
        /// Copied into each DeviceDetail when it is added to Devices; changing NoCallFunction later
        /// does not update devices already in the list.
        /// </summary>
        private bool mNoCallFunction = false;
        private Timer failureCleanTimer;

       
        public ConferencePageViewModel()
        {
            devices = new ObservableCollection<DeviceDetail>();
            callRecord = new ObservableCollection<CallRecord>();
        }

        /// <summary>
        /// Sets every history record's image. Cloud meeting rooms and peers without a portrait URL
        /// get the shared conference image. Others get whatever getPortait returns, with
        /// onCallRecordBitmapDownloadCompleted passed as the callback that swaps in the downloaded
        /// file.
        /// </summary>
        private void initCallRecordPortrait() {
            String url;
            foreach (CallRecord cr in callRecord)
            {
                url = cr.Peer.PortrailUrl;
                if (cr.Peer.Type != EDeviceType.EDTCloudMeetingRoom && url != null && !url.Equals(String.Empty))
                {
                    cr.Image = PortraitMgr.getInstance().getPortait(cr.Peer.PortrailUrl, onCallRecordBitmapDownloadCompleted);
                }
                else
                {
                    cr.Image = (BitmapImage)Application.Current.FindResource("imageDefaulConference");
                }
            }
        }

        /// <summary>
        /// Download callback. It updates only the first history record whose peer portrait URL
        /// equals the downloaded URL. Dispatcher.Invoke blocks until the image is decoded and
        /// assigned on the UI thread.
        /// </summary>
        private void onCallRecordBitmapDownloadCompleted(string url, string localFileName)
        {
            foreach (CallRecord cr in callRecord)
            {
                if (url != null && url.Equals(cr.Peer.PortrailUrl))
                {
                    log.Info("update portrait in call record " + url);
                    AppUIState.getIntance().AppDispatcher.Invoke(() => { cr.Image = decodeImage(localFileName); });
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the image from an absolute file path. Any failure, such as a bad path or a corrupt
        /// file, is logged, and the default contact image is returned instead, so callers always
        /// get a bitmap.
        /// </summary>
        private BitmapImage decodeImage(String fileName) {
            BitmapImage bi = (BitmapImage)App.Current.FindResource("imageDefaulContact");
            try
            {
                bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(fileName, UriKind.Absolute);
                bi.EndInit();
            }
            catch (Exception e)
            {
                log.Warn("fail to decode image after download " + fileName, e);
                bi = (BitmapImage)App.Current.FindResource("imageDefaulContact");
            }
            return bi;
        }

        public ObservableCollection<DeviceDetail> Devices
        {
            get { return devices; }
            set
            {
                devices = value;
                RaisePropertyChanged("Devices");
            }
        }

        public String MyCloudMeetingName
        {
            get { return mMyCloudMeetingName; }
            set
            {
                mMyCloudMeetingName = value;
                RaisePropertyChanged("MyCloudMeetingName");
            }
        }

        public String MyCloudMeetingNumber
        {
            get { return mMyCloudMeetingNumber; }
            set
            {
                mMyCloudMeetingNumber = value;
                RaisePropertyChanged("MyCloudMeetingNumber");
            }
        }

        public String MyCloudMeetingPassword
        {
            get { return mMyCloudMeetingPassword; }
            set
            {
                mMyCloudMeetingPassword = value;
                RaisePropertyChanged("MyCloudMeetingPassword");
            }
        }

        /// <summary>
        /// Only a real change raises notification and touches the timer. Entering
        /// CAllStateFailToGetUrl starts the one-shot failure timer; any other new state stops and
        /// discards it. Example: failure at t=0 with no other change becomes CallStateInit at 5000
        /// ms, and that assignment itself stops the timer.
        /// </summary>
        public UserCallState CallState
        {
            get { return mCallState; }
            set
            {
                if (value != mCallState)
                {
                    mCallState = value;
                    RaisePropertyChanged("CallState");

                    if (mCallState == UserCallState.CAllStateFailToGetUrl)
                    {
                        startFailureStartTimer();
                    }
                    else
                    {
                        stopFailureStartTimer();
                    }

                }
            }
        }

        /// <summary>
        /// Null is ignored. A non-null record also copies its peer number into NumberByDial, which
        /// goes through that setter's checks and refreshes the match list.
        /// </summary>
        public CallRecord CurrentRecord
        {
            get
            {
                return currentRecord;
            }
            set
            {
                if (value != null)
                {
                    currentRecord = value;
                    RaisePropertyChanged("CurrentRecord");
                    this.NumberByDial = CurrentRecord.Peer.Number;
                }
            }
        }

        /// <summary>
        /// Null is ignored, so the current image is never cleared.
        /// </summary>
        public BitmapImage RoundImage 
        {
            get { return mRoundImage; }
            set
            {
                if (value != null)
                {
                    mRoundImage = value;
                    RaisePropertyChanged("RoundImage");
                }
            }
        }

        /// <summary>
        /// Only the first room in the list is used. An empty list leaves the current meeting name,
        /// number and password as they are; a null list is logged with the error and also changes
        /// nothing.
        /// </summary>
        public void onCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults err)
        {
            if (rooms == null)
            {
                log.Error("onCloudMeetingListChanged rooms is nul, error: " + err);
                return;
            }
            foreach (CloudMeetingRoom room in rooms)
            {
                MyCloudMeetingName = room.displayName;
                MyCloudMeetingNumber = room.meetingNumber;
                MyCloudMeetingPassword = room.password;
                break;
            }
        }

        /// <summary>
        /// Replaces every device of the incoming list's type, judged by its first element alone. An
        /// empty list changes nothing. Ordinary devices are appended in list order with portrait
        /// downloads started.
        /// </summary>
        private void onDeviceListChanged(List<DeviceInfo> list)
        {
            if (list.Count > 0)
            {
                EDeviceType type = list.ElementAt(0).Type;
                for (int i = Devices.Count - 1; i >= 0; i--)
                {
                    if (Devices.ElementAt(i).Info.Type == type)
                    {
                        Devices.RemoveAt(i);
                    }
                }
                // Cloud meeting rooms take a different path: no portrait is requested, and only
                // one room goes in.
                if (type != EDeviceType.EDTCloudMeetingRoom)
                {
                    foreach (DeviceInfo device in list)
                    {
                        DeviceDetail dd = new DeviceDetail(device);
                        String url = dd.Info.PortrailUrl;
                        if (url != null && !url.Equals(string.Empty))
                        {
                            dd.Image = PortraitMgr.getInstance().getPortait(url, onDeviceBitmapDownloadCompleted);
                        }
                        dd.NoCallFunction = mNoCallFunction;
                        Devices.Add(dd);
                    }
                }
                else
                {
                    // The loop breaks after one pass, so only the last element of the list is
                    // inserted, at index 0. Example: three rooms leave only list[2] at the top of
                    // Devices.
                    for (int i = list.Count-1; i >= 0; i--) {
                        DeviceDetail dd = new DeviceDetail(list.ElementAt(i));
                        dd.NoCallFunction = mNoCallFunction;
                        Devices.Insert(0, dd);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches from the end and updates only the last device whose portrait URL matches.
        /// </summary>
        private void onDeviceBitmapDownloadCompleted(string url, string localFileName)
        {
            if (url != null)
            {
                for (int i = Devices.Count - 1; i >= 0; i--)
                {
                    DeviceDetail dd = Devices.ElementAt(i);
                    if (url.Equals(dd.Info.PortrailUrl))
                    {
                        // The index is copied so the dispatcher lambda removes and reinserts at
                        // the position found. Doing so makes the collection raise change
                        // notifications, so bound views redraw the item with its new image.
                        int index = i;
                        AppUIState.getIntance().AppDispatcher.Invoke(() =>
                        {
                            log.Info("update device portrait " + url);
                            dd.Image = decodeImage(localFileName);
                            Devices.RemoveAt(index);
                            Devices.Insert(index, dd);
                        });
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the call URL lookup reply. A null reply, an unsupported numberType, or a
        /// NEMO/TVBOX reply without a number sets CAllStateFailToGetUrl, which starts the
        /// five-second reset timer.
        /// </summary>
        public void onCallUrlInfo(CallUrlInfoResponse info, UIDialType dialType, RestAPIResults err)
        {
            if (info == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                CallState = UserCallState.CAllStateFailToGetUrl;
                return;
            }
            if (info.numberType != null &&
                (info.numberType.Equals("CONFERENCE") ||
                info.numberType.Equals("NEMO") ||
                info.numberType.Equals("TVBOX") ||
                info.numberType.Equals("BRUCE") ||
                info.numberType.Equals("H323")))
            {
                // callUrl is expected to contain '@'. The default number is the part before it,
                // e.g. "8001@host" gives "8001". NEMO and TVBOX replace it with info.number, and
                // BRUCE keeps it with type EDTNemo.
                String number = info.callUrl.Substring(0, info.callUrl.IndexOf('@'));
                EDeviceType type = EDeviceType.EDTNemo;
                if (info.numberType.Equals("CONFERENCE"))
                {
                    type = EDeviceType.EDTCloudMeetingRoom;
                }
                else if (info.numberType.Equals("H323"))
                {
                    type = EDeviceType.EDTH323;
                }
                else if (info.numberType.Equals("NEMO") || info.numberType.Equals("TVBOX")) {
                    number = info.number;
                    if (number == null) {
                        CallState = UserCallState.CAllStateFailToGetUrl;
                        log.Warn("onCallUrlInfo no number found with nemo");
                        return;
                    }
                }
                // Meeting-only requests just open the meeting manager for the number. No call is
                // placed and no history record is added.
                if (dialType == UIDialType.MeetingOnly)
                {
                    AppUIState.getIntance().SetMeetingRoomNumber(number);
                    AppUIState.getIntance().OpenMeetingMgrWindow(false);
                }
                else
                {
                    // The selected device is built from the reply before dialing. The password
                    // branches and addCallRecord below both read it from AppUIState.
                    AppUIState.getIntance().SelectedDevice = new DeviceInfo(string.Format("{0}", info.deviceId), info.displayName, number, info.avatar, type, "", info.enablePwd);
                    // AudioVideo maps to a normal call. Every other dial type that reaches here
                    // becomes an audio call.
                    CallModeManaged callmode = CallModeManaged.NORMALCALL;
                    if (dialType == UIDialType.AudioVideo)
                    {
                        callmode = CallModeManaged.NORMALCALL;
                    }
                    else {
                        callmode = CallModeManaged.AUDIOCALL;
                    }
                    String nemoLiveId = String.Empty;
                    // A live ID is passed only while a NemoLive session is starting. Otherwise the
                    // empty string is sent.
                    if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive && AppUIState.getIntance().LiveAction.Equals("start"))
                    {
                        nemoLiveId = AppUIState.getIntance().NemoLiveId;
                    }
                    Boolean allowRecording = true;
                    // Without a password requirement the raw callUrl is dialed. If the number is
                    // the user's own meeting room and a password is known, it dials
                    // "number**password@CONFNO", e.g. 9001 and 1234 give "9001**1234@CONFNO". A
                    // scheduled meeting with a password is dialed the same way. Otherwise the user
                    // is asked for the password.
                    if (!info.enablePwd)
                    {
                        NemoServiceFactory.getNemoService().makeCall(info.callUrl, callmode, string.Empty, nemoLiveId, allowRecording, string.Empty);
                    }
                    else if (MyCloudMeetingNumber.Equals(number) && MyCloudMeetingPassword.Length > 0)
                    {
                        StringBuilder conference = new StringBuilder(number);
                        conference.Append("**");
                        conference.Append(MyCloudMeetingPassword);
                        conference.Append("@");
                        conference.Append("CONFNO");
                        NemoServiceFactory.getNemoService().makeCall(conference.ToString(), callmode, string.Empty, nemoLiveId, allowRecording, string.Empty);
                    }
                    else if (AppUIState.getIntance().IsScheduledMeeetingControl && AppUIState.getIntance().ScheduleMeetingContent.password.Length > 0)
                    {
                        StringBuilder conference = new StringBuilder(number);
                        conference.Append("**");
                        conference.Append(AppUIState.getIntance().ScheduleMeetingContent.password);
                        conference.Append("@");
                        conference.Append("CONFNO");
                        NemoServiceFactory.getNemoService().makeCall(conference.ToString(), callmode, string.Empty, nemoLiveId, allowRecording, string.Empty);
                    }
                    else
                    {
                        AppUIState.getIntance().onValidatePassword(AppUIState.getIntance().SelectedDevice);
                    }
                    // Runs in every non-meeting branch, including the password prompt, so the
                    // history records the attempt whether or not a call was placed here.
                    addCallRecord();
                }
            }
            else
            {
                log.Error("onCallUrlInfo numberType: " + info.numberType + " is error");
                CallState = UserCallState.CAllStateFailToGetUrl;
            }

            return;
        }

        /// <summary>
        /// Builds an outgoing record from AppUIState.SelectedDevice and skips peers of unknown
        /// type. Older records with the same peer number are removed first, so each number appears
        /// once, at index 0. The match list is then refreshed and the record saved for the current
        /// user.
        /// </summary>
        public void addCallRecord()
        {
            CallRecord cr = new CallRecord(AppUIState.getIntance().SelectedDevice, CallActionType.EOutgoing);
            if (cr.Peer.Type == EDeviceType.EDTUnknown) {
                return;
            }
            String portraitUrl = cr.Peer.PortrailUrl;
            if (cr.Peer.Type != EDeviceType.EDTCloudMeetingRoom && portraitUrl != null && !portraitUrl.Equals(String.Empty))
            {
                cr.Image = PortraitMgr.getInstance().getPortait(portraitUrl, onCallRecordBitmapDownloadCompleted);
            }
            else
            {
                cr.Image = (BitmapImage)Application.Current.FindResource("imageDefaulConference");
            }
            for (int i = this.callRecord.Count - 1; i >= 0; i--)
            {
                if (this.callRecord.ElementAt(i).Peer.Number.Equals(cr.Peer.Number))
                {
                    this.callRecord.RemoveAt(i);
                }
            }
            this.callRecord.Insert(0, cr);
            generateMatchList();
            //save to local db
            this.saveCallRecord(cr);
        }

        private void saveCallRecord(CallRecord cr) {
            DBCallRecordInfo cri = cr.convertToCallRecordInfo();
            // Records are tagged with the full cell phone string, including any prefix before '-'.
            // logout uses the same value.
            cri.userID = this.mCellPhoneNumber;
            log.Info("save number " + cri.dialNumber + " for " + cri.userID);
            NemoServiceFactory.getNemoService().dbUpdateCallRecordInfo(cri);
        }

        /// <summary>
        /// A null profile is ignored. A missing cellPhone becomes empty. UserNumber drops
        /// everything up to the first '-', e.g. "86-12345" shows as "12345", while mCellPhoneNumber
        /// keeps "86-12345".
        /// </summary>
        public void onUserProfileChanged(UserProfile userProfile)
        {
            if (userProfile != null)
            {
                UserDisplayName = userProfile.displayName;
                String phoneNumber = userProfile.cellPhone ?? String.Empty;
                this.mCellPhoneNumber = userProfile.cellPhone ?? String.Empty;
                int delimiterIndex = phoneNumber.IndexOf('-');
                if (-1 != delimiterIndex)
                {
                    phoneNumber = phoneNumber.Substring(delimiterIndex + 1);
                }
                UserNumber = phoneNumber;
                mRoundPicture = userProfile.profilePicture;
            }
        }

        /// <summary>
        /// Decodes the downloaded file into RoundImage on the UI thread. decodeImage's fallback
        /// means a bad file shows the default contact image.
        /// </summary>
        private void onUserIamgeDownloadCompleted(string url, string localFileName)
        {
            AppUIState.getIntance().AppDispatcher.Invoke(() => { RoundImage = decodeImage(localFileName); });
        }

        /// <summary>
        /// Assignments that are null, contain any character outside digits and . # @ %, or are
        /// longer than 30 characters are silently ignored, and the old value stays. Example: "12#"
        /// is accepted, "12a" is not. The empty string passes and clears the filter.
        /// </summary>
        public String NumberByDial
        {
            get { return numberByDial; }
            set {
                if (value == null) {
                    return;
                }
                if (value != null && nonNumberRegex.Match(value).Success)
                {
                    return;
                }
                if (value.Length > 30) {
                    return;
                }
                if (!numberByDial.Equals(value))
                {
                    numberByDial = value;
                    RaisePropertyChanged("NumberByDial");
                    this.generateMatchList();
                }
            }
        }

        public String UserDisplayName
        {
            get { return mUserDisplayName; }
            set
            {
                if (value != null && !value.Equals(mUserDisplayName))
                {
                    mUserDisplayName = value;
                    RaisePropertyChanged("UserDisplayName");
                }
            }
        }

        public String UserNumber
        {
            get { return mUserNumber; }
            set
            {
                if (value != null && !value.Equals(mUserNumber))
                {
                    mUserNumber = value;
                    RaisePropertyChanged("UserNumber");
                }
            }
        }

        public bool NumberValidate
        {
            get { return mNumberValidate; }
            set
            {
                if (value != mNumberValidate)
                {
                    mNumberValidate = value;
                    RaisePropertyChanged("NumberValidate");
                }
            }
        }

        public bool ServerConnected
        {
            get { return mServerConnected; }
            set {
                if (value != mServerConnected)
                {
                    mServerConnected = value;
                    log.Info("ServerConnected " + ServerConnected);
                    RaisePropertyChanged("ServerConnected");
                }
            }
        }

        public bool NoCallFunction
        {
            get { return mNoCallFunction; }
            set
            {
                if (value != mNoCallFunction)
                {
                    mNoCallFunction = value;
                    RaisePropertyChanged("NoCallFunction");
                }
            }
        }

        /// <summary>
        /// Rebuilds the match list as a new collection of history records whose peer number starts
        /// with NumberByDial, keeping history order. An empty NumberByDial matches every record.
        /// </summary>
        private void generateMatchList()
        {
            ObservableCollection<CallRecord> list = new ObservableCollection<CallRecord>();
            foreach (CallRecord cr in callRecord)
            {
                if (cr.Peer.Number.StartsWith(this.NumberByDial))
                {
                    list.Add(cr);
                }
            }
            this.MatchRecord = list;
            log.Info("matchRecord size " + this.MatchRecord.Count);
        }

        public ObservableCollection<CallRecord> MatchRecord
        {
            get { return matchRecord; }
            set
            {
                matchRecord = value;
                RaisePropertyChanged("MatchRecord");
            }
        }

        /// <summary>
        /// Dialing an empty number does nothing. The number is URL-encoded in GB2312 before the
        /// lookup, e.g. "12#" becomes "12%23", and the session is marked as a plain call, not a
        /// scheduled meeting.
        /// </summary>
        private void CallByDialExecute()
        {
            log.Info("CallByDialExecute");
            if (NumberByDial.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                String encodedDial = HttpUtility.UrlEncode(NumberByDial, System.Text.Encoding.GetEncoding("GB2312"));
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(encodedDial);
            }
        }

        /// <summary>
        /// Always allowed; the empty-number check happens inside the execute method instead.
        /// </summary>
        private bool CanCallByDial()
        {
            return true;
        }

        /// <summary>
        /// Each read returns a new RelayCommand wrapping the same two methods.
        /// </summary>
        public ICommand CallByDial
        {
            get { return new RelayCommand(CallByDialExecute, CanCallByDial); }
        }

        /// <summary>
        /// Unlike CallByDial, the number is passed to the lookup without URL encoding. Any
        /// scheduled meeting ID is cleared.
        /// </summary>
        private void MeetingByDialExecute()
        {
            log.Info("MeetingByDialExecute");
            if (NumberByDial.Length > 0)
            {
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().ScheduledMeeetingId = String.Empty;
                AppUIState.getIntance().CallType = UIDialType.MeetingOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(NumberByDial);
            }
        }
        private bool CanMeetingByDial()
        {
            return true;
        }
        public ICommand MeetingByDial
        {
            get { return new RelayCommand(MeetingByDialExecute, CanMeetingByDial); }
        }
        /// <summary>
        /// Same flow as CallByDialExecute, but it dials the user's own cloud meeting number, and
        /// does nothing until a room has been received.
        /// </summary>
        private void CallByListExecute()
        {
            log.Info("CallByDialExecute");
            if (MyCloudMeetingNumber.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                String encodedDial = HttpUtility.UrlEncode(MyCloudMeetingNumber, System.Text.Encoding.GetEncoding("GB2312"));
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(encodedDial);
            }
        }

        private bool CanCallByList()
        {
            return true;
        }

        public ICommand CallByList
        {
            get { return new RelayCommand(CallByListExecute, CanCallByList); }
        }

        /// <summary>
        /// Opens the user's own cloud meeting through the meeting-only lookup; the number is sent
        /// unencoded.
        /// </summary>
        private void MeetingByListExecute()
        {
            log.Info("MeetingByListExecute");
            if (MyCloudMeetingNumber.Length > 0)
            {
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().ScheduledMeeetingId = String.Empty;
                AppUIState.getIntance().CallType = UIDialType.MeetingOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(MyCloudMeetingNumber);
            }
        }
        private bool CanMeetingByList()
        {
            return true;
        }

        public ICommand MeetingByList
        {
            get { return new RelayCommand(MeetingByListExecute, CanMeetingByList); }
        }

        /// <summary>
        /// index must be a valid position in Devices. A cloud meeting room with a password dials
        /// "number**password@CONFNO"; any other device, or a room without a password, dials
        /// "number@CONFNO". Recording is allowed and no live ID is sent. The call is then recorded,
        /// and CallStateOutCalling also stops any failure timer.
        /// </summary>
        public void makeCall(int index, CallModeManaged callmode) {
            DeviceInfo di = Devices.ElementAt(index).Info;
            AppUIState.getIntance().SelectedDevice = di;
            StringBuilder sb = new StringBuilder(di.Number);
            if (EDeviceType.EDTCloudMeetingRoom == di.Type) {
                if (di.Password.Length > 0)
                {
                    log.Info("call a meeting room already has password");
                    sb.Append("**");
                    sb.Append(di.Password);
                    sb.Append("@");
                    sb.Append("CONFNO");
                }
                else
                {
                    sb.Append("@");
                    sb.Append("CONFNO");
                }
                NemoServiceFactory.getNemoService().makeCall(sb.ToString(), callmode, string.Empty, string.Empty, true, string.Empty);
            }
            else {
                sb.Append("@");
                sb.Append("CONFNO");
                NemoServiceFactory.getNemoService().makeCall(sb.ToString(), callmode, string.Empty, string.Empty, true, string.Empty);
            }
            addCallRecord();
            CallState = UserCallState.CallStateOutCalling;
        }

        /// <summary>
        /// Meeting-only lookup for a listed device. It sets SelectedDevice first and passes the
        /// device number unencoded.
        /// </summary>
        public void openMeetingMgr(int index)
        {
            DeviceInfo di = Devices.ElementAt(index).Info;
            AppUIState.getIntance().SelectedDevice = di;
            AppUIState.getIntance().IsScheduledMeeetingControl = false;
            AppUIState.getIntance().ScheduledMeeetingId = String.Empty;
            AppUIState.getIntance().CallType = UIDialType.MeetingOnly;
            NemoServiceFactory.getNemoService().restGetCallUrlInfo(di.Number);
        }

        /// <summary>
        /// A server logout is sent only when a cell phone number is known. Local state is reset in
        /// both cases.
        /// </summary>
        public void logout() {
            if (!this.mCellPhoneNumber.Equals(string.Empty))
            {
                log.Info("logout for " + mCellPhoneNumber);
                NemoServiceFactory.getNemoService().restLogout(this.mCellPhoneNumber);
            }
            else {
                log.Warn("logout error due to empty user name");
            }
            this.reset();
        }

        /// <summary>
        /// Creates the timer only if none exists, so repeated failures do not stack timers.
        /// AutoReset false makes it fire once, after FAILURE_CLEAN_INTERVAL.
        /// </summary>
        private void startFailureStartTimer()
        {
            if (failureCleanTimer == null)
            {
                failureCleanTimer = new Timer();
                failureCleanTimer.Elapsed += new ElapsedEventHandler(OnTimedFailureCleanEvent);
                failureCleanTimer.Interval = FAILURE_CLEAN_INTERVAL;
                failureCleanTimer.AutoReset = false;
                failureCleanTimer.Enabled = true;
                failureCleanTimer.Start();
            }
        }

        /// <summary>
        /// Runs on the timer's thread. Setting CallStateInit goes through the CallState setter,
        /// which stops and disposes this timer.
        /// </summary>
        private void OnTimedFailureCleanEvent(Object source, ElapsedEventArgs e)
        {
            CallState = UserCallState.CallStateInit;
        }

        /// <summary>
        /// Closing and nulling the timer lets the next failure create a fresh one.
        /// </summary>
        private void stopFailureStartTimer()
        {
            if (failureCleanTimer != null)
            {
                failureCleanTimer.Stop();
                failureCleanTimer.Close();
                failureCleanTimer = null;
            }
        }


        /// <summary>
        /// The list is copied, so the caller's list is not reordered. It is sorted newest date
        /// first. The first 128 become history and the rest are deleted from the database by id,
        /// e.g. 130 rows keep 128 and delete the 2 oldest. Portraits and the match list are rebuilt
        /// afterwards.
        /// </summary>
        public void onGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
            //make the record date descended
            List<DBCallRecordInfo> list = new System.Collections.Generic.List<DBCallRecordInfo>(callRecordList);
            list.Sort((x, y) => y.date.CompareTo(x.date));
            this.callRecord.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                DBCallRecordInfo cri = list.ElementAt(i);
                if (i < MAX_CALL_RECORD_COUNT)
                {
                    CallRecord cr = new CallRecord(cri);
                    this.callRecord.Add(cr);
                }
                else {
                    //delete the old records
                    NemoServiceFactory.getNemoService().dbDeleteCallRecordInfo(cri.id);
                }
            }
            initCallRecordPortrait();
            this.generateMatchList();
        }

        /// <summary>
        /// Clears per-user state on logout. callRecord is cleared before NumberByDial is emptied,
        /// so the regenerated match list is empty. CallStateInit stops any failure timer, and
        /// RoundImage returns to the default contact image.
        /// </summary>
        private void reset()
        {
            this.Devices.Clear();
            this.callRecord.Clear();
            this.MatchRecord.Clear();
            this.CurrentRecord = null;
            this.NumberByDial = String.Empty;
            this.CallState = UserCallState.CallStateInit;
            this.ServerConnected = true;
            this.mCellPhoneNumber = String.Empty;
            this.MyCloudMeetingName = String.Empty;
            this.MyCloudMeetingNumber = String.Empty;
            this.MyCloudMeetingPassword = String.Empty;
            this.UserNumber = String.Empty;
            this.mRoundPicture = string.Empty;
            this.NumberValidate = true;
            this.RoundImage = (BitmapImage)App.Current.FindResource("imageDefaulContact");
        }
    }
}
