// Part of the stand-in for the native RTC SDK (compiled into the WinRTCSDK assembly): the callback
// interface through which the SDK reports its events, as Module1.ContextObserver.cs calls it.
namespace WinRTCSDK
{
    public interface IWinRTCSDKCallbacks
    {
        void onCallStateChanged(CallStateChangedInfoManaged info);
        void onIncomingCall(IncomingCallInfoManaged info);
        void onCallException(CallExceptionInfoManaged info);
        void onConfereeStateChanged(ConfereeStateInfoManaged info);
        void onVideoInputException(VideoExceptionInfoManaged info);
        void onRecordingStateChanged(RecordStateChangedManaged info);
        void onRecordingNotification(RecordStateNotifyManaged info);
        void onCallEventReport(CallEventReportInfoManaged info);
        void onCallReplace(CallReplaceInfoManaged info);
        void onConfMgmtStateChanged(ConfMgmtInfoManaged info);
        void onLayoutChanged(LayoutChangedInfoManaged info);
        void onContentStateChanged(ContentStateInfoManaged info);
        void onDualStreamStateChanged(int callIndex, DualStreamStateManaged state, DualStreamModeManaged mode, DualStreamReasonManaged reason);
        void onAudioVolumeChanged(MediaDevTypeManaged type, int volume, bool mute);
        void onMediaDeviceChanged(MediaDevEventParamManaged param);
        void onMediaDeviceError(MediaDevErrorParamManaged param);
        void onMediaFileEvent(MediaFileEventArgMananged arg);
        void onStartMotor(CameraOperateManaged info);
        void onStopMotor();
        void onStopTiltCamera();
        void onStopZoom();
    }
}
