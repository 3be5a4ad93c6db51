/*
 * Declares the callbacks through which the service reaches the program: SDK call, media and camera
 * events, REST results, local-storage results and access-server pushes. The access-server group is
 * raised by AccessChannel, and the SDK group by NemoService's SDK event handlers. Because it also
 * extends the content sender and receiver callback interfaces, initMedia can hand the same
 * observer to ContentMgr and ContentReceiver.
 */
using System.Collections.Generic;
using VellaLix.Module.ContentMgr;
using VellaLix.Module.ContentRecv;
using VellaLix.Module.RestAPI;
using VellaLix.Service.Types;
using WinRTCSDK;

namespace VellaLix.Service
{
    /// <summary>
    /// What the service reports to the program: SDK events, REST and storage results, and the
    /// access server's pushes. It is also the content modules' callbacks.
    /// </summary>
    public interface INemoServiceObserver : IContentSenderCabllbacks, IContentReceiverCallbacks
    {
        /// <summary>
        /// NemoService.onCallStateChanged passes the SDK's call index with a CallInfoManaged filled
        /// from the event's state, reason, meeting id, remote URI and number.
        /// </summary>
        void onCallStateChange(int callIndex, CallInfoManaged callInfo);
        void onCallException(CallExceptionInfoManaged info);
        /// <summary>
        /// Raised from the SDK's onIncomingCall with the info unchanged.
        /// </summary>
        void onIncommingCall(IncomingCallInfoManaged info);
        void onConfCall(IncomingCallInfoManaged info);
        void onConfereeStateChanged(ConfereeStateInfoManaged info);
        void onVideoInputException(VideoExceptionInfoManaged info);
        void onRecordingStateChanged(RecordStateChangedManaged info);
        /// <summary>
        /// Fed by the SDK's onRecordingNotification.
        /// </summary>
        void onRecordingStateNotification(RecordStateNotifyManaged info);
        void onCallEventReport(CallEventReportInfoManaged info);
        void onCallReplace(CallReplaceInfoManaged info);
        void onConfMgmtStateChanged(ConfMgmtInfoManaged info);
        void onAudioVolumeChanged(MediaDevTypeManaged type, int volume, bool bMute);
        void onMediaDeviceChanged(MediaDevEventParamManaged evtParam);
        void onMediaDeviceError(MediaDevErrorParamManaged errParam);
        void onMediaFileEvent(MediaFileEventArgMananged arg);
        void onLayoutChanged(LayoutChangedInfoManaged info);
        /// <summary>
        /// Called only after ContentMgr and ContentReceiver have handled the same state.
        /// </summary>
        void onContentStateChange(ContentStateInfoManaged contentStateInfo);
        void onDualStreamStateChanged(int callIndex, DualStreamStateManaged state, DualStreamModeManaged mode, DualStreamReasonManaged reason);
        void onStartMotor(CameraOperateManaged info);
        void onStopMotor();
        void onStopTiltCamera();
        void onStopZoom();

        void onRestLoginResult(RestAPIResults result);
        void onRestLogoutResult(RestAPIResults result);
        void onRestUserProfileChanged(UserProfile userProfile, bool isEnterprise, string displayName);
        void onRestUserDeviceListChanged(List<UserDevice> devices, RestAPIResults result);
        void onRestCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults result);
        void onRestServerProvisionChanged(ServerProvisionResponse provision, RestAPIResults result);
        void onRestHtml5UrlChanged(Html5Urls h5Urls);
        void onRestNetTestServerChanged(NetTestServer netTestServer);
        void onRestRecordAuthResult(RecordAuthor recordAuthor, RestAPIResults result);
        void onRestChargeStorageResult(ChargeStorage chargeStorage, RestAPIResults result);
        void onRestSDKUserResponse(SDKUserResponse resp, RestAPIResults err);
        void onRestSDKConferenceResponse(SDKConferenceResponse resp, RestAPIResults err);
        void onRestCallUrlInfo(CallUrlInfoResponse urlInfo, RestAPIResults result);
        void onRestValidatePasswordResult(RestAPIResults result);
        void onRestEnterpriseContactsResult(EntContResponse enterpriseContacts, RestAPIResults result);
        void onRestLocalTimeError(RestAPIResults result);
        void onRestChangedPasswordResult(string newPass, RestAPIResults result);
        void onRestUpgradeEvent(VersionResponse version, RestAPIResults result);
        /// <summary>
        /// Unlike the REST callbacks above, this one reports a bool and an int code, not a
        /// RestAPIResults.
        /// </summary>
        void onLogUploadResult(bool result, int errorCode);

        void onDBGetLoginUserListResult(List<DBLoginUserInfo> userList);
        void onDBGetLoginUserResult(DBLoginUserInfo userInfo);
        void onDBGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList);
        void onDBScheduleInfoListResult(List<DBScheduleInfo> scheduleInfoList);

        /// <summary>
        /// DeviceConfigs has no members, so configs carries none of the pushed fields.
        /// </summary>
        void onAccessServerDeviceConfigChangedNotify(DeviceConfigs configs);
        /// <summary>
        /// type is the message's messageType parsed by name.
        /// </summary>
        void onAccessServerScheduleMeetingNotify(ScheduleMeetingContent smContent, ScheduledMeetingMsgType type);
        void onAccessServerInviteCallNotify(CallUrlInfoResponse callInfo);
        void onAccessServerRebootNotify();
        void onAccessServerUpgradeNotify();
        /// <summary>
        /// isStart is read from the pushed content; the content-control call below works the same
        /// way.
        /// </summary>
        void onAccessServerRecordControlNotify(bool isStart);
        void onAccessServerContentControlNotify(bool isStart);
        void onAccessServerHandDownNotify();
        /// <summary>
        /// AccessChannel raises it on open, on close of the current socket, and on kickout or login
        /// timeout with ErrorCode set to TickOut or LoginTimeout.
        /// </summary>
        void onAccessServerConnChanged(WSConnectionStatus status);
        /// <summary>
        /// type is the pushed integer op cast to DeviceUpdateOp, and device is the pushed device
        /// object.
        /// </summary>
        void onAccessServerUserDeviceChanged(DeviceUpdateOp type, UserDevice device);
    }
}
