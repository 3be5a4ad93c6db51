/*
 * Forms the media half of NemoService: initMedia builds the SDK context with this object as its
 * callback target, then the content sender and receiver, which share the REST client and the
 * observer. Public media methods forward to the SDK, with a few extras: a null device list becomes
 * an empty array, a screen rectangle also goes to ContentMgr, and a server address goes to both
 * the REST client and the SDK. SDK events go on to the observer, mostly unchanged; call-state
 * events are repacked into a CallInfoManaged, and content-state events pass through the content
 * modules first. initMedia must run before most of these methods, since they use mSdk or the
 * content modules.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VellaLix.Module.ContentMgr;
using VellaLix.Module.ContentRecv;
using VellaLix.Module.RestAPI;
using WinRTCSDK;

namespace VellaLix.Service
{
    /// <summary>
    /// The RTC SDK: media calls pass through to the SDK context, and its events go to the observer;
    /// content-state events reach the content modules first.
    /// </summary>
    public partial class NemoService : IWinRTCSDKCallbacks
    {
        /// <summary>
        /// Null until initMedia runs; most media calls and shutdown dereference it.
        /// </summary>
        private WinRTCSDKContext mSdk;
        private ContentMgr mContentMgr;
        private ContentReceiver mContentReceiver;

        private void initMedia()
        {
            // SDK logs go to a log folder under the app data path, and the SDK keeps its files in
            // the data path itself.
            var param = new WinRTCSDKParam { logpath = Path.Combine(mAppDataPath, "log"), sdkFolder = mAppDataPath };
            // Passing this makes the SDK event handlers below receive the SDK's events.
            mSdk = new WinRTCSDKContext(param, this);
            // Both content modules get the same REST client and observer as the service.
            mContentMgr = new ContentMgr(mRestApi, mObserver);
            mContentReceiver = new ContentReceiver(mRestApi, mObserver);
        }

        #region media calls
        public int makeCall(string uri, CallModeManaged mode, string password, string liveId, bool useCamera, string extra)
        {
            return mSdk.makeCall(uri, mode, password, liveId, useCamera, extra);
        }

        public void hangup(int callIndex, string reason)
        {
            mSdk.hangup(callIndex, reason);
        }

        public void SetMicMute(bool mute)
        {
            mSdk.SetMicMute(mute);
        }

        public void SetSpeakerMute(bool mute)
        {
            mSdk.SetSpeakerMute(mute);
        }

        public void SetVideoMute(VideoCaptureOrdinalManaged ordinal, bool mute)
        {
            mSdk.SetVideoMute(ordinal, mute);
        }

        public MediaDevInfoManaged[] GetMediaDevList(MediaDevTypeManaged type)
        {
            // A null list from the SDK becomes an empty array so callers can loop without a null
            // check.
            return mSdk.GetMediaDevList(type) ?? new MediaDevInfoManaged[0];
        }

        public void ChooseMediaDev(ChooseDevParamManaged param)
        {
            mSdk.ChooseMediaDev(param);
        }

        public void dualStreamStart(int callIndex, DualStreamModeManaged mode, DualStreamTypeManaged type)
        {
            mSdk.dualStreamStart(callIndex, mode, type);
        }

        public void dualStreamStop(int callIndex, DualStreamModeManaged mode, DualStreamTypeManaged type)
        {
            mSdk.dualStreamStop(callIndex, mode, type);
        }

        public void startSendContent(int callIndex, int clientId, int contentType)
        {
            mSdk.startSendContent(callIndex, clientId, contentType);
        }

        public void stopSendContent(int callIndex, int clientId)
        {
            mSdk.stopSendContent(callIndex, clientId);
        }

        public void setSeleteScreenRect(Rectangle rect)
        {
            mSdk.setSeleteScreenRect(rect);
            // ContentMgr keeps its own copy of the selected rectangle beside the SDK's.
            mContentMgr.setSeleteScreenRect(rect);
        }

        public void startScreenCapture()
        {
            mSdk.startScreenCapture();
        }

        public void stopScreenCapture()
        {
            mSdk.stopScreenCapture();
        }

        public void mediaFilePrepare(string path, float volume)
        {
            mSdk.mediaFilePrepare(path, volume);
        }

        public void setMediaFileShareOnlyMode()
        {
            mSdk.setMediaFileShareOnlyMode();
        }

        public void setDualStreamSupport(bool support)
        {
            mSdk.setDualStreamSupport(support);
        }

        public void getStatistics(RTCSDKStatisticsManaged statistics)
        {
            mSdk.getStatistics(statistics);
        }

        public void saveDump()
        {
            mSdk.saveDump();
        }

        public void setDisplayName(string displayName)
        {
            mSdk.setDisplayName(displayName);
        }

        /// <summary>
        /// The access server's device configuration carries nothing the SDK takes.
        /// </summary>
        public void setDeviceConfig(DeviceConfigs configs)
        {
            log.Info("setDeviceConfig");
        }

        /// <summary>
        /// The one server address for REST, the access server and the media.
        /// </summary>
        public void setServerAddress(string serverAddress)
        {
            // A null or empty address makes the REST client fall back to GlobalDefs.ServerHost,
            // while the SDK gets it as given.
            mRestApi.setServerAddress(serverAddress);
            mSdk.setServerAddress(serverAddress);
        }

        public void setMediaProxy(string host, int port)
        {
            mSdk.setMediaProxy(host, port);
        }

        /// <summary>
        /// The screens as "deviceName,x,y,w,h;..."
        /// </summary>
        public string getAllScreenInfo()
        {
            // Two screens side by side give, for example,
            // name1,0,0,1920,1080;name2,1920,0,1280,1024, and no screens give an empty string.
            return string.Join(";", Screen.AllScreens.Select(s => string.Format("{0},{1},{2},{3},{4}", s.DeviceName, s.Bounds.X, s.Bounds.Y, s.Bounds.Width, s.Bounds.Height)));
        }

        public void shutdown()
        {
            // The access channel closes first and the SDK shuts down last, after the content
            // modules that initMedia created with it.
            disconnectAccessServer();
            mContentMgr.shutdown();
            mContentReceiver.shutdown();
            mSdk.shutdown();
        }
        #endregion

        #region SDK events
        public void onCallStateChanged(CallStateChangedInfoManaged info)
        {
            // Only these five fields are copied from the SDK event; the rest of CallInfoManaged
            // keeps its defaults.
            var callInfo = new CallInfoManaged
            {
                callState = info.state, disconnectReason = info.reason, meetingId = info.meetingId,
                remoteURI = info.remoteURI, vcNumber = info.vcnumber
            };
            // The call index travels beside the CallInfoManaged, not inside it.
            mObserver.onCallStateChange(info.callIndex, callInfo);
        }

        public void onIncomingCall(IncomingCallInfoManaged info)
        {
            mObserver.onIncommingCall(info);
        }

        public void onCallException(CallExceptionInfoManaged info)
        {
            mObserver.onCallException(info);
        }

        public void onConfereeStateChanged(ConfereeStateInfoManaged info)
        {
            mObserver.onConfereeStateChanged(info);
        }

        public void onVideoInputException(VideoExceptionInfoManaged info)
        {
            mObserver.onVideoInputException(info);
        }

        public void onRecordingStateChanged(RecordStateChangedManaged info)
        {
            mObserver.onRecordingStateChanged(info);
        }

        public void onRecordingNotification(RecordStateNotifyManaged info)
        {
            // The SDK's recording notification reaches the observer as
            // onRecordingStateNotification.
            mObserver.onRecordingStateNotification(info);
        }

        public void onCallEventReport(CallEventReportInfoManaged info)
        {
            mObserver.onCallEventReport(info);
        }

        public void onCallReplace(CallReplaceInfoManaged info)
        {
            mObserver.onCallReplace(info);
        }

        public void onConfMgmtStateChanged(ConfMgmtInfoManaged info)
        {
            mObserver.onConfMgmtStateChanged(info);
        }

        public void onLayoutChanged(LayoutChangedInfoManaged info)
        {
            mObserver.onLayoutChanged(info);
        }

        /// <summary>
        /// The content modules see the content state before the program does.
        /// </summary>
        public void onContentStateChanged(ContentStateInfoManaged info)
        {
            // Sender, then receiver, then the program: each content module has taken in the new
            // state before the observer sees it.
            mContentMgr.onContentStateChanged(info);
            mContentReceiver.onContentStateChanged(info);
            mObserver.onContentStateChange(info);
        }

        public void onDualStreamStateChanged(int callIndex, DualStreamStateManaged state, DualStreamModeManaged mode, DualStreamReasonManaged reason)
        {
            mObserver.onDualStreamStateChanged(callIndex, state, mode, reason);
        }

        public void onAudioVolumeChanged(MediaDevTypeManaged type, int volume, bool mute)
        {
            mObserver.onAudioVolumeChanged(type, volume, mute);
        }

        public void onMediaDeviceChanged(MediaDevEventParamManaged param)
        {
            mObserver.onMediaDeviceChanged(param);
        }

        public void onMediaDeviceError(MediaDevErrorParamManaged param)
        {
            mObserver.onMediaDeviceError(param);
        }

        public void onMediaFileEvent(MediaFileEventArgMananged arg)
        {
            mObserver.onMediaFileEvent(arg);
        }

        /// <summary>
        /// The camera events from here down pass to the observer unchanged.
        /// </summary>
        public void onStartMotor(CameraOperateManaged info)
        {
            mObserver.onStartMotor(info);
        }

        public void onStopMotor()
        {
            mObserver.onStopMotor();
        }

        public void onStopTiltCamera()
        {
            mObserver.onStopTiltCamera();
        }

        public void onStopZoom()
        {
            mObserver.onStopZoom();
        }
        #endregion
    }
}
