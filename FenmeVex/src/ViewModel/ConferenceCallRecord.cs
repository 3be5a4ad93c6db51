/*
 * Holds the signed-in user's dialing state as one shared view-model instance: the dialed number,
 * call history, the history entries matching the dialed prefix, the device list, the user's cloud
 * meeting room and the call state. The dial commands store call mode flags on AppUIState and ask
 * the service to look up the dialed number. onCallUrlInfo takes a lookup result, sorts the number
 * by type, fills AppUIState.SelectedDevice and then places the call, opens the meeting window or
 * asks for a password. It then records the call in history and the database. Portrait downloads
 * finish through callbacks that update images on the application dispatcher, and a failed lookup
 * shows a failure state that a one-shot timer clears after five seconds.
 */
using log4net;
using FenmeVex;
using FenmeVex.Command;
using FenmeVex.Model;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using VellaLix.Service.Types;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WinRTCSDK;

namespace FenmeVex.ViewModel
{
    /// <summary>
    /// Bindable view-model reached through GetInstance. Its collections and properties raise change
    /// notifications for the views, and logout clears them through reset.
    /// </summary>
    class ConferenceCallRecord : ObservableObject
    {
        // 呼叫失败后状态持续5秒
        private const int FAILURE_CLEAN_INTERVAL = 5000;
        // 限制历史纪录数目
        private const int MAX_CALL_RECORD_COUNT = 128;

        /// <summary>
        /// Matches any run of characters other than digits, '.', '#', '@' and '%'. A match makes
        /// NumberByDial reject the value, so "9001#" is accepted and "90a1" is rejected. The empty
        /// string does not match, because '+' needs at least one character.
        /// </summary>
        private Regex nonNumberRegex = new Regex("[^0-9.#@%]+");
        private ObservableCollection<DeviceDetail> devices = new ObservableCollection<DeviceDetail>();
        /// <summary>
        /// Full call history, newest first. addCallRecord keeps one entry per number, and
        /// onGetCallRecordInfoListResult caps a load at MAX_CALL_RECORD_COUNT.
        /// </summary>
        private ObservableCollection<CallRecord> callRecord = new ObservableCollection<CallRecord>();
        /// <summary>
        /// History entries whose number starts with NumberByDial. generateMatchList replaces this
        /// collection as a whole rather than editing it.
        /// </summary>
        private ObservableCollection<CallRecord> matchRecord = new ObservableCollection<CallRecord>();
        private CallRecord currentRecord;
        /// <summary>
        /// Never null, because the NumberByDial setter ignores null.
        /// </summary>
        private string numberByDial = string.Empty;
        private UserCallState mCallState;
        private bool mServerConnected = true;
        private string mMyCloudMeeting = string.Empty;
        private string mMyCloudMeetingName = string.Empty;
        private string mMyCloudMeetingNumber = string.Empty;
        private string mMyCloudMeetingPassword = string.Empty;
        private List<UserDevice> userDeviceList;
        private string mUserDisplayName = string.Empty;
        /// <summary>
        /// Full cell phone string from the profile, including any prefix before '-'. It is the user
        /// id for saved call records and for logout, and it stays empty until a profile arrives.
        /// </summary>
        private string mCellPhoneNumber = string.Empty;
        private string mUserNumber = string.Empty;
        private string mRoundPicture = string.Empty;
        private bool mNumberValidate = true;
        private bool mNoCallFunction = false; // client disable call function based on server config
        /// <summary>
        /// Reads an application resource, so the instance must be built once Application.Current
        /// and its resources exist.
        /// </summary>
        private BitmapImage mRoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        /// <summary>
        /// Set only while a failure countdown is pending. stopFailureStartTimer sets it back to
        /// null.
        /// </summary>
        private Timer failureCleanTimer = null;

        /// <summary>
        /// Plain public fields that raise no change notification.
        /// </summary>
        public bool InCallVideoMute = false;
        public bool InCallMicMute = false;
        private static ILog log = LogManager.GetLogger(typeof(ConferenceCallRecord).Name);
        private static ConferenceCallRecord mInstance = null;

        /// <summary>
        /// Creates the instance on first use and returns that same instance on later calls. There
        /// is no locking, so the first call's thread also runs the field initializers that read
        /// application resources.
        /// </summary>
        public static ConferenceCallRecord GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new ConferenceCallRecord();
            }
            return mInstance;
        }

        public void Init()
        {
            
        }

        public void UnInit()
        {
           
        }

        /*
           头像
         */
        private void initCallRecordPortrait()
        {
            // Rooms of type cloud meeting, and peers with no portrait URL, get the conference
            // placeholder. Other peers get whatever PortraitMgr returns now, and
            // onCallRecordBitmapDownloadCompleted replaces it when a download finishes.
            foreach (var cr in callRecord)
            {
                string portraitUrl = cr.Peer.PortrailUrl;
                if (cr.Peer.Type != EDeviceType.EDTCloudMeetingRoom && portraitUrl != null &&
                    !portraitUrl.Equals(string.Empty))
                {
                    cr.Image = PortraitMgr.getInstance().getPortait(cr.Peer.PortrailUrl,
                        onCallRecordBitmapDownloadCompleted);
                }
                else
                {
                    cr.Image = (BitmapImage) Application.Current.FindResource("imageDefaulConference");
                }
            }
        }

        private void onCallRecordBitmapDownloadCompleted(string url, string localFileName)
        {
            // 更新呼叫历史列表
            foreach (var cr in callRecord)
            {
                // Equals is called on url, so a record whose PortrailUrl is null simply does not
                // match.
                if (url != null && url.Equals(cr.Peer.PortrailUrl))
                {
                    // The image is decoded and assigned through the application dispatcher, so
                    // bound views see the change on their own thread.
                    log.Info("update portrait in call record " + url);
                    AppUIState.getIntance().AppDispatcher.Invoke(() => { cr.Image = decodeImage(localFileName); });
                    // Only the first record with this URL is updated, even if another record
                    // shares the same portrait.
                    break;
                }
            }
        }

        private BitmapImage decodeImage(string fileName)
        {
            // If decoding fails, the default contact image is returned instead of an exception
            // being thrown.
            BitmapImage bitmap = (BitmapImage) Application.Current.FindResource("imageDefaulContact");
            try
            {
                // Replaces the default with an empty bitmap. If BeginInit, the Uri or EndInit
                // throws, the catch block puts the default back.
                bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(fileName, UriKind.Absolute);
                bitmap.EndInit();
            }
            catch (Exception ex)
            {
                log.Warn("fail to decode image after download " + fileName, ex);
                bitmap = (BitmapImage) Application.Current.FindResource("imageDefaulContact");
            }
            return bitmap;
        }

        /*
         当前设备列表
         */
        public ObservableCollection<DeviceDetail> Devices
        {
            get { return devices; }
            set
            {
                // Replaces the whole collection, so views bound to the old instance are told
                // through the property change.
                devices = value;
                RaisePropertyChanged("Devices");
            }
        }

        /*
          用户云会议室
         */
        public string MyCloudMeeting
        {
            get { return mMyCloudMeeting; }
            set
            {
                // Display text built by onCloudMeetingListChanged as "name(number)", for example
                // "Room(9001)".
                mMyCloudMeeting = value;
                RaisePropertyChanged("MyCloudMeeting");
            }
        }

        public string MyCloudMeetingName
        {
            get { return mMyCloudMeetingName; }
            set
            {
                mMyCloudMeetingName = value;
                RaisePropertyChanged("MyCloudMeetingName");
            }
        }

        public string MyCloudMeetingNumber
        {
            get { return mMyCloudMeetingNumber; }
            set
            {
                // onCallUrlInfo compares this with the looked-up number to skip the password
                // prompt, and CallByList dials it.
                mMyCloudMeetingNumber = value;
                RaisePropertyChanged("MyCloudMeetingNumber");
            }
        }

        public string MyCloudMeetingPassword
        {
            get { return mMyCloudMeetingPassword; }
            set
            {
                mMyCloudMeetingPassword = value;
                RaisePropertyChanged("MyCloudMeetingPassword");
            }
        }

        /*
         当前通话状态
         */
        public UserCallState CallState
        {
            get { return mCallState; }
            set
            {
                // Only a real change notifies and touches the timer. Entering
                // CAllStateFailToGetUrl starts the five-second clear, and any other state stops
                // and discards a pending timer. Example: a failed lookup sets the failure state,
                // the timer fires after 5000 ms, OnTimedFailureCleanEvent sets CallStateInit, and
                // that change disposes the timer.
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

        /*
           拨打号码
         */
        public CallRecord CurrentRecord
        {
            get { return currentRecord; }
            set
            {
                // Null is ignored, so the last record stays selected.
                if (value != null)
                {
                    currentRecord = value;
                    RaisePropertyChanged("CurrentRecord");
                    // Copies the peer number through the validating setter. A number the setter
                    // rejects leaves NumberByDial unchanged and does not rebuild the match list.
                    NumberByDial = this.CurrentRecord.Peer.Number;
                }
            }
        }

        /*
         用户头像
         */
        public BitmapImage RoundImage
        {
            get { return mRoundImage; }
            set
            {
                // Null is ignored, so the current image stays.
                if (value != null)
                {
                    mRoundImage = value;
                    RaisePropertyChanged("RoundImage");
                }
            }
        }

        /*
         云会议室列表回调
         */
        public void onCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults err)
        {
            // A null list leaves the room fields unchanged after logging the error.
            if (rooms == null)
            {
                log.Error("onCloudMeetingListChanged rooms is nul, error: " + err);
                return;
            }
            // Only the first room is used, because of the break. An empty list leaves the previous
            // values in place.
            foreach (var it in rooms)
            {
                MyCloudMeetingName = it.displayName;
                MyCloudMeetingNumber = it.meetingNumber;
                MyCloudMeetingPassword = it.password;
                MyCloudMeeting = string.Format("{0}({1})", it.displayName, it.meetingNumber);
                break;
            }
        }

        /*
         设备列表回调
         */

        private void onDeviceListChanged(List<DeviceInfo> list)
        {
            // An empty list does nothing, so existing devices stay. Otherwise all entries are
            // taken to share the first element's type, and every current device of that type is
            // replaced.
            if (list.Count > 0)
            {
                EDeviceType type = list.ElementAt(0).Type;
                // Walks backwards so RemoveAt does not shift the indexes still to be visited.
                for (int index = Devices.Count - 1; index >= 0; --index)
                {
                    if (Devices.ElementAt(index).Info.Type == type)
                    {
                        Devices.RemoveAt(index);
                    }
                }
                if (type != EDeviceType.EDTCloudMeetingRoom)
                {
                    // Ordinary devices are appended in list order, and a portrait download starts
                    // for each one that has a URL.
                    foreach (var info in list)
                    {
                        DeviceDetail detail = new DeviceDetail(info);
                        string portraitUrl = detail.Info.PortrailUrl;
                        if (portraitUrl != null && !portraitUrl.Equals(string.Empty))
                        {
                            detail.Image = PortraitMgr.getInstance().getPortait(portraitUrl,
                                onDeviceBitmapDownloadCompleted);
                        }
                        // Copied once at creation, so a later NoCallFunction change does not reach
                        // details already in Devices.
                        detail.NoCallFunction = mNoCallFunction;
                        Devices.Add(detail);
                    }

                }
                else
                {
                    // Because of the break, only the last element of the list is inserted, at
                    // position 0. For cloud rooms [A, B, C], only C is added, at the top.
                    for (int index = list.Count - 1; index >= 0; --index)
                    {
                        DeviceDetail detail = new DeviceDetail(list.ElementAt(index));
                        detail.NoCallFunction = mNoCallFunction;
                        Devices.Insert(0, detail);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Finds the device with this portrait URL, searching from the end.
        /// </summary>
        private void onDeviceBitmapDownloadCompleted(string url, string localFileName)
        {
            if (url != null)
            {
                for (int index = Devices.Count - 1; index >= 0; --index)
                {
                    DeviceDetail detail = Devices.ElementAt(index);
                    if (url.Equals(detail.Info.PortrailUrl))
                    {
                        // The image is set, then the item is removed and reinserted at the same
                        // index. The collection raises a change for that slot, so the list shows
                        // the new image.
                        AppUIState.getIntance().AppDispatcher.Invoke(() =>
                        {
                            log.Info("update device portrait " + url);
                            detail.Image = decodeImage(localFileName);
                            Devices.RemoveAt(index);
                            Devices.Insert(index, detail);
                        });
                        break;
                    }
                }
            }
        }

        /*
          获取URL回调
         */
        public void onCallUrlInfo(CallUrlInfoResponse info, UIDialType dialType, RestAPIResults err)
        {
            // A missing result puts the call state into the timed failure state.
            if (info == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                CallState = UserCallState.CAllStateFailToGetUrl;
                return;
            }

            if (info.numberType != null)
            {
                // Only these five number types are placed. Any other type, or a null type, falls
                // through to the failure handling at the end.
                if ("CONFERENCE".Equals(info.numberType) ||
                    "NEMO".Equals(info.numberType) ||
                    "TVBOX".Equals(info.numberType) ||
                    "BRUCE".Equals(info.numberType) ||
                    "H323".Equals(info.numberType))
                {

                    // callUrl is expected to contain '@'. The part before it becomes the number,
                    // for example "9001@CONFNO" gives "9001".
                    string number = info.callUrl.Substring(0, info.callUrl.IndexOf('@'));

                    // BRUCE keeps this default type. CONFERENCE maps to cloud meeting room and
                    // H323 to H323.
                    EDeviceType type = EDeviceType.EDTNemo;
                    if ("CONFERENCE".Equals(info.numberType))
                    {
                        type = EDeviceType.EDTCloudMeetingRoom;
                    }
                    else if ("H323".Equals(info.numberType))
                    {
                        type = EDeviceType.EDTH323;
                    }
                    else if ("NEMO".Equals(info.numberType) || "TVBOX".Equals(info.numberType))
                    {
                        // NEMO and TVBOX use the number field of the result instead of the callUrl
                        // prefix, and fail if it is missing.
                        number = info.number;
                        if (number == null)
                        {
                            CallState = UserCallState.CAllStateFailToGetUrl;
                            log.Warn("onCallUrlInfo no number found with nemo");
                            return;
                        }
                    }

                    // A meeting-only lookup opens the meeting manager for the number and returns.
                    // SelectedDevice is not changed and no history entry is written.
                    if (dialType == UIDialType.MeetingOnly)
                    {
                        AppUIState.getIntance().SetMeetingRoomNumber(number);
                        AppUIState.getIntance().OpenMeetingMgrWindow(false);
                        return;
                    }

                    // The device id is formatted as a string, and the password argument is left
                    // empty.
                    AppUIState.getIntance().SelectedDevice = new DeviceInfo(string.Format("{0}", info.deviceId),
                        info.displayName,
                        number,
                        info.avatar,
                        type,
                        "",
                        info.enablePwd);

                    // AudioVideo dials a normal call. Any other type that reaches here, such as
                    // ContentOnly, dials a content-only transfer call.
                    CallModeManaged callType = CallModeManaged.Incall;
                    if (dialType == UIDialType.AudioVideo)
                    {
                        callType = CallModeManaged.Incall;
                    }
                    else
                    {
                        callType = CallModeManaged.InOnlyContentTransferCall;
                    }

                    string liveId = string.Empty;
                    // A live id is passed only when the session mode is NemoLive and the live
                    // action is "start".
                    if (AppUIState.getIntance().CallSessionMode == UICallSessionMode.NemoLive &&
                        AppUIState.getIntance().LiveAction.Equals("start"))
                    {
                        liveId = AppUIState.getIntance().NemoLiveId;
                    }

                    // setup local camera by default
                    bool useCamera = true;

                    // 如果不需要验证，直接请求通话
                    if (info.enablePwd == false)
                    {
                        NemoServiceFactory.getNemoService().makeCall(info.callUrl, callType,
                            "", liveId, useCamera, "");
                    }
                    else
                    {
                        // 如果是云会议室，并登陆用户有次会议号，不需要验证
                        if (MyCloudMeetingNumber.Equals(number) && MyCloudMeetingPassword.Length > 0)
                        {
                            NemoServiceFactory.getNemoService().makeCall(info.callUrl, callType,
                                "", liveId, useCamera, "");
                        }
                        else if (AppUIState.getIntance().IsScheduledMeeetingControl) // 如果是预定会议控制，也不需要验证
                        {
                            // Scheduled meeting control always dials a normal call with no live
                            // id, whatever the requested type.
                            NemoServiceFactory.getNemoService().makeCall(info.callUrl, CallModeManaged.Incall,
                                "", "", useCamera, "");
                        }
                        else // 弹出验证密码框，验证成功后直接呼叫
                        {
                            // The password dialog handles the selected device. This method does
                            // not place the call itself.
                            AppUIState.getIntance().onValidatePassword(AppUIState.getIntance().SelectedDevice);
                        }
                    }

                    // 保存呼叫到历史纪录
                    addCallRecord();
                    // History is written in all four branches above, including the one where only
                    // the password dialog was shown.
                    return;
                }
            }

            // Also reached when numberType is null.
            log.Error("onCallUrlInfo numberType: " + info.numberType + " is error");
            CallState = UserCallState.CAllStateFailToGetUrl;
        }

        /*
          添加呼叫历史纪录
         */

        public void addCallRecord()
        {
            // Built from AppUIState.SelectedDevice, so callers must set that first. Unknown peers
            // are not recorded.
            CallRecord record = new CallRecord(AppUIState.getIntance().SelectedDevice, 0);
            if (record.Peer.Type == EDeviceType.EDTUnknown)
            {
                return;
            }

            string portraitUrl = record.Peer.PortrailUrl;
            if (record.Peer.Type != EDeviceType.EDTCloudMeetingRoom && portraitUrl != null &&
                !portraitUrl.Equals(string.Empty))
            {
                record.Image = PortraitMgr.getInstance().getPortait(portraitUrl,
                    onCallRecordBitmapDownloadCompleted);
            }
            else
            {
                record.Image = (BitmapImage) Application.Current.FindResource("imageDefaulConference");
            }

            // Removes any older entry with the same number, so each number appears once and the
            // new call sits at the top. No size cap is applied here; the cap applies only when
            // history is loaded.
            for (int index = callRecord.Count - 1; index >= 0; --index)
            {
                if (callRecord.ElementAt(index).Peer.Number.Equals(record.Peer.Number))
                {
                    callRecord.RemoveAt(index);
                }
            }
            callRecord.Insert(0, record);
            // Rebuilds the matches before persisting, so the dial list shows the new entry at
            // once.
            generateMatchList();
            saveCallRecord(record);
        }

        private void saveCallRecord(CallRecord cr)
        {
            DBCallRecordInfo info = cr.convertToCallRecordInfo();
            // The full cell phone string is the owner id. It is empty if no profile has arrived
            // yet.
            info.userID = mCellPhoneNumber;
            log.Info("save number " + info.dialNumber + " for " + info.userID);
            NemoServiceFactory.getNemoService().dbUpdateCallRecordInfo(info);
        }

        /*
         通话拨打
         */
        public string NumberByDial
        {
            get { return numberByDial; }
            set
            {
                // Invalid input is ignored silently and the old value is kept. That covers null,
                // any character outside digits and ".#@%", and strings longer than 30 characters.
                if (value == null)
                {
                    return;
                }
                else if (value != null && nonNumberRegex.Match(value).Success)
                {
                    return; // 忽略无效数字
                }
                else if (value.Length > 30)
                {
                    return; // 号码长度不能太长
                }
                // Only a real change notifies and rebuilds the matches.
                if (!numberByDial.Equals(value))
                {
                    numberByDial = value;
                    RaisePropertyChanged("NumberByDial");
                    generateMatchList();
                }
            }
        }

        public string UserDisplayName
        {
            get { return mUserDisplayName; }
            set
            {
                // Null and unchanged values are ignored.
                if (value != null && !value.Equals(mUserDisplayName))
                {
                    mUserDisplayName = value;
                    RaisePropertyChanged("UserDisplayName");
                }
            }
        }

        public string UserNumber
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
            set
            {
                if (value != mServerConnected)
                {
                    mServerConnected = value;
                    // Logs the value after the change.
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
                    // Affects only DeviceDetail items created after this point.
                    mNoCallFunction = value;
                    RaisePropertyChanged("NoCallFunction");
                }
            }
        }

        private void generateMatchList()
        {
            // Prefix match on the peer number. Dialing "90" matches "9001" but not "1900", and an
            // empty NumberByDial matches every record.
            ObservableCollection<CallRecord> matchRecordTemp = new ObservableCollection<CallRecord>();
            foreach (CallRecord record in callRecord)
            {
                if (record.Peer.Number.StartsWith(NumberByDial))
                {
                    matchRecordTemp.Add(record);
                }
            }
            // Assigning a new collection gives one property change instead of one event per item.
            MatchRecord = matchRecordTemp;
            log.Info("matchRecord size " + MatchRecord.Count);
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

        void CallByDialExecute()
        {
            log.Info("CallByDialExecute");
            // An empty number does nothing.
            if (NumberByDial.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.AudioVideo;
                // GB2312 URL encoding leaves digits and '.' as they are but escapes '#', '@' and
                // '%'. For example "9001#" becomes "9001%23".
                string sNumberByDial = HttpUtility.UrlEncode(NumberByDial, System.Text.Encoding.GetEncoding("GB2312"));
                // These flags are set before the lookup, because onCallUrlInfo reads
                // CallSessionMode and IsScheduledMeeetingControl from AppUIState.
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(sNumberByDial);
            }
        }

        bool CanCallByDial()
        {
            return true;
        }

        public ICommand CallByDial
        {
            get
            {
                // Each read returns a new RelayCommand whose CanExecute always returns true.
                return new RelayCommand(CallByDialExecute, CanCallByDial);
            }
        }

        void ContentByDialExecute()
        {
            log.Info("ContentByDialExecute");
            if (NumberByDial.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.ContentOnly;
                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                // Sends NumberByDial without URL encoding.
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(NumberByDial);
            }
        }

        bool CanContentByDial()
        {
            return true;
        }

        public ICommand ContentByDial
        {
            get
            {
                return new RelayCommand(ContentByDialExecute, CanContentByDial);
            }
        }

        void MeetingByDialExecute()
        {
            log.Info("MeetingByDialExecute");
            if (NumberByDial.Length > 0)
            {
                // Clears scheduled-meeting state so the lookup result takes the meeting-only path.
                // CallSessionMode is left unchanged.
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().ScheduledMeeetingId = string.Empty;
                AppUIState.getIntance().CallType = UIDialType.MeetingOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(NumberByDial);
            }

        }

        bool CanMeetingByDial()
        {
            return true;
        }

        public ICommand MeetingByDial
        {
            get
            {
                return new RelayCommand(MeetingByDialExecute, CanMeetingByDial);
            }
        }

        /*
         通过列表拨打会议
         */

        void CallByListExecute()
        {
            log.Info("CallByDialExecute");
            // Dials the user's own cloud meeting number with the same encoding and flags as
            // CallByDial. Nothing happens until a room is known.
            if (MyCloudMeetingNumber.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.AudioVideo;
               string sNumberByDial = HttpUtility.UrlEncode(MyCloudMeetingNumber, System.Text.Encoding.GetEncoding("GB2312"));
                AppUIState.getIntance().IsScheduledMeeetingControl = false;
                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(sNumberByDial);
            }
        }

        bool CanCallByList()
        {
            return true;
        }

        public ICommand CallByList
        {
            get
            {
                return new RelayCommand(CallByListExecute, CanCallByList);
            }
        }

        public void makeCall(int index, CallModeManaged callmode)
        {

            // The index must be valid for Devices, or ElementAt throws. The device also becomes
            // SelectedDevice so addCallRecord can read it.
            DeviceInfo info = Devices.ElementAt(index).Info;
            AppUIState.getIntance().SelectedDevice = info;
            StringBuilder builder = new StringBuilder(info.Number);
            if (EDeviceType.EDTCloudMeetingRoom == info.Type)
            {
                // A cloud room with a stored password dials "<number>**<password>@CONFNO". Every
                // other device dials "<number>@CONFNO", for example "9001@CONFNO".
                if (info.Password.Length > 0)
                {
                    log.Info("call a meeting room already has password");
                    builder.Append("**");
                    builder.Append(info.Password);
                    builder.Append("@");
                    builder.Append("CONFNO");
                }
                else
                {
                    builder.Append("@");
                    builder.Append("CONFNO");
                }
                NemoServiceFactory.getNemoService().makeCall(builder.ToString(), callmode, "", "", true, "");
            }
            else
            {
                builder.Append("@");
                builder.Append("CONFNO");
                NemoServiceFactory.getNemoService().makeCall(builder.ToString(), callmode, "", "", true, "");
            }

            // save call record
            addCallRecord();

            // Set after the call request and the history write, with the local camera always
            // enabled.
            CallState = UserCallState.CallStateOutCalling;
        }

        /*
         注销
         */
        public void logout()
        {
            // The REST logout runs only when a cell phone number is known. reset runs either way.
            if (!mCellPhoneNumber.Equals(string.Empty))
            {
                log.Info("logout for " + mCellPhoneNumber);
                NemoServiceFactory.getNemoService().restLogout(mCellPhoneNumber);
            }
            else
            {
                log.Warn("logout error due to empty user name");
            }

            reset();
        }

        /**
          呼叫失败后，持续几秒钟，之后该状态清除
         **/
        private void startFailureStartTimer()
        {
            // A pending timer is left as it is. Because CallState starts the timer only on
            // entering the failure state, and every other state discards it, at most one countdown
            // exists.
            if (failureCleanTimer == null)
            {
                // Create a timer and set a five second interval.
                failureCleanTimer = new System.Timers.Timer();
                failureCleanTimer.Elapsed += new ElapsedEventHandler(OnTimedFailureCleanEvent);
                failureCleanTimer.Interval = FAILURE_CLEAN_INTERVAL;

                // One-shot timer: it fires once after FAILURE_CLEAN_INTERVAL ms.
                failureCleanTimer.AutoReset = false;

                // Enable the timer
                failureCleanTimer.Enabled = true;

                failureCleanTimer.Start();
            }
        }

        private void OnTimedFailureCleanEvent(Object source, ElapsedEventArgs e)
        {
            // Runs on a timer thread, not the dispatcher. Setting Init through the CallState
            // setter also disposes the timer.
            CallState = UserCallState.CallStateInit;
        }

        private void stopFailureStartTimer()
        {
            if (failureCleanTimer != null)
            {
                failureCleanTimer.Stop();
                // Close releases the timer, and the null lets the next failure create a fresh one.
                failureCleanTimer.Close();
                failureCleanTimer = null;
            }
        }

        /**
          用户信息更新回调
         */
        public void onUserProfileChanged(UserProfile userProfile)
        {
            // A null profile is ignored.
            if (userProfile != null)
            {
                UserDisplayName = userProfile.displayName;
                string cellPhoneNumber = userProfile.cellPhone ?? string.Empty;
                mCellPhoneNumber = userProfile.cellPhone ?? string.Empty;
                // The displayed number drops everything up to the first '-', so "86-12345" shows
                // "12345". mCellPhoneNumber keeps the full string.
                int index = cellPhoneNumber.IndexOf('-');
                if (-1 != index)
                {
                    cellPhoneNumber = cellPhoneNumber.Substring(index + 1);
                }
                UserNumber = cellPhoneNumber;

                mRoundPicture = userProfile.profilePicture;
            }
        }

        public void onGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
            // sort the result
            List<DBCallRecordInfo> list = new List<DBCallRecordInfo>(callRecordList);
            // Sorts a copy, newest date first, so the caller's list keeps its order.
            list.Sort(delegate (DBCallRecordInfo x, DBCallRecordInfo y)
            {
                return y.date.CompareTo(x.date);
            });

            callRecord.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                DBCallRecordInfo info = list.ElementAt(i);
                // Keeps the newest MAX_CALL_RECORD_COUNT entries and deletes the rest from the
                // database by id. With 130 entries, 128 are kept and the two oldest are deleted.
                if (i < MAX_CALL_RECORD_COUNT)
                {
                    CallRecord record = new CallRecord(info);
                    callRecord.Add(record);
                }
                else // delete old call record
                {
                    NemoServiceFactory.getNemoService().dbDeleteCallRecordInfo(info.id);
                }
            }

            // Portraits and matches are rebuilt only after the history is fully loaded.
            initCallRecordPortrait();

            generateMatchList();
        }

        private void reset()
        {
            // History is cleared before NumberByDial is reset, so any match list rebuilt by that
            // change comes out empty.
            Devices.Clear();
            callRecord.Clear();
            MatchRecord.Clear();
            CurrentRecord = null;
            // The empty string passes the number filter, so this reset is accepted.
            NumberByDial = string.Empty;
            CallState = UserCallState.CallStateInit;
            ServerConnected = true;
            mCellPhoneNumber = string.Empty;
            MyCloudMeeting = string.Empty;
            MyCloudMeetingName = string.Empty;
            MyCloudMeetingNumber = string.Empty;
            MyCloudMeetingPassword = string.Empty;
            UserNumber = string.Empty;
            mRoundPicture = string.Empty;
            NumberValidate = true;
            // The default contact image is restored through the setter, which notifies bound
            // views.
            RoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        }


    }
}
