/*
 * Turns native context-observer events into managed info objects and hands each one to the
 * IWinRTCSDKCallbacks instance tied to the observer. That instance is reached through a GCHandle
 * whose IntPtr sits in a bro slot 4 bytes past the observer address. InitCallbacksHandle fills the
 * slot, GetCallbacks reads it on every event, and FreeCallbacksHandle releases and zeroes it, so
 * Init must come before the first event and Free after the last. Native structs are read at fixed
 * byte offsets, and each string is copied with new string over the ieq result. The offsets leave
 * 24 bytes per string.
 */
using System;
using System.Security.Cryptography;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime ;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Every forwarding handler goes through here. The callbacks handle is not stored on the
    /// observer's first 4 bytes but at offset 4, so a pointer to the start of the observer would
    /// read the wrong slot.
    /// </summary>
    private static unsafe WinRTCSDK.IWinRTCSDKCallbacks GetObserverCallbacks(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
        return GetCallbacks((bro*)((byte*)observer + 4));
    }

    /// <summary>
    /// Copies all four strings into managed memory before invoking the callback, so the managed
    /// side never holds the native pointers. The native enum is cast by number, so a value with no
    /// matching managed member still arrives unchanged.
    /// </summary>
    internal static unsafe void OnCallStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, RTCSDK.CallState state, std.dt* reason, std.dt* meetingId, std.dt* remoteUri, std.dt* vcNumber)
    {
        WinRTCSDK.CallStateChangedInfoManaged info = new WinRTCSDK.CallStateChangedInfoManaged();
        info.callIndex = callIndex;
        info.state = (WinRTCSDK.CallStateManaged)state;
        info.reason = new string(ieq(reason));
        info.meetingId = new string(ieq(meetingId));
        info.remoteURI = new string(ieq(remoteUri));
        info.vcnumber = new string(ieq(vcNumber));
        GetObserverCallbacks(observer).onCallStateChanged(info);
    }

    internal static unsafe void OnWhiteboardStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, std.dt* data, std.dt* reason)
    {
        WinRTCSDK.WhiteboardStateInfoManaged info = new WinRTCSDK.WhiteboardStateInfoManaged();
        info.callIndex = callIndex;
        info.data = new string(ieq(data));
        info.reason = new string(ieq(reason));
        GetObserverCallbacks(observer).onWhiteboardStateChanged(info);
    }

    /// <summary>
    /// The U1 marshalling reads the flag as a single byte, where 0 is false and any other value is
    /// true.
    /// </summary>
    internal static unsafe void OnRecordingStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* remoteUri, RTCSDK.RecordingState state, std.dt* reason, [MarshalAs(UnmanagedType.U1)] bool isRecorded)
    {
        WinRTCSDK.RecordStateChangedManaged info = new WinRTCSDK.RecordStateChangedManaged();
        info.remoteUri = new string(ieq(remoteUri));
        info.reason = new string(ieq(reason));
        info.state = (WinRTCSDK.RecordingStateManaged)state;
        info.isRecorded = isRecorded;
        GetObserverCallbacks(observer).onRecordingStateChanged(info);
    }

    /// <summary>
    /// The data source key is cast by number into the managed enum, so its numeric value is kept as
    /// is.
    /// </summary>
    internal static unsafe void OnVideoInputException(WinRTCSDK.WinRTCSDKContextObserver* observer, MP.DataSourceKey datasourceKey, [MarshalAs(UnmanagedType.U1)] bool inException)
    {
        WinRTCSDK.VideoExceptionInfoManaged info = new WinRTCSDK.VideoExceptionInfoManaged();
        info.dataSource = (WinRTCSDK.DataSourceManaged)datasourceKey;
        info.inException = inException;
        GetObserverCallbacks(observer).onVideoInputException(info);
    }

    /// <summary>
    /// The callee block is read at raw offsets: a string at 0, a flag byte at 24, a string at 28
    /// and an int at 52. The callee object is then stored in the conferee's remoteURI field, so
    /// that field holds the whole callee record and not just a URI.
    /// </summary>
    internal static unsafe void OnConfereeStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, RTCSDK.CalleeStateInfo* calleeStateInfo)
    {
        byte* native = (byte*)calleeStateInfo;
        WinRTCSDK.ConfereeStateInfoManaged confereeState = new WinRTCSDK.ConfereeStateInfoManaged();
        WinRTCSDK.CalleeStateInfoManaged calleeState = new WinRTCSDK.CalleeStateInfoManaged();
        calleeState.remoteURI = new string(ieq((std.dt*)native));
        calleeState.reason = new string(ieq((std.dt*)(native + 28)));
        // A flag byte of 2, for example, still yields true, because only 0 counts as false.
        calleeState.isSuccess = *(native + 24) != 0;
        calleeState.callmode = *(int*)(native + 52);
        confereeState.callIndex = callIndex;
        confereeState.remoteURI = calleeState;
        GetObserverCallbacks(observer).onConfereeStateChanged(confereeState);
    }

    internal static unsafe void OnCallEventReport(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, RTCSDK.CallEventType eventType, std.dt* content)
    {
        WinRTCSDK.CallEventReportInfoManaged info = new WinRTCSDK.CallEventReportInfoManaged();
        info.callIndex = callIndex;
        info.callEventType = (WinRTCSDK.CallEventTypeManaged)eventType;
        info.eventContent = new string(ieq(content));
        GetObserverCallbacks(observer).onCallEventReport(info);
    }

    /// <summary>
    /// The managed callIndex receives the new index, and oldCallIndex keeps the replaced one. A
    /// listener that keys on callIndex will therefore see the new call.
    /// </summary>
    internal static unsafe void OnCallReplace(WinRTCSDK.WinRTCSDKContextObserver* observer, int newCallIndex, int oldCallIndex, RTCSDK.CallMode newCallMode, std.dt* newMeetingId, std.dt* newRemoteUri, std.dt* vcNmuber)
    {
        WinRTCSDK.CallReplaceInfoManaged info = new WinRTCSDK.CallReplaceInfoManaged();
        info.callIndex = newCallIndex;
        info.oldCallIndex = oldCallIndex;
        info.callMode = (WinRTCSDK.CallModeManaged)newCallMode;
        info.newMeetingId = new string(ieq(newMeetingId));
        info.newRemoteUri = new string(ieq(newRemoteUri));
        info.vcNmuber = new string(ieq(vcNmuber));
        GetObserverCallbacks(observer).onCallReplace(info);
    }

    /// <summary>
    /// The offsets must match the native ConfMgmtInfo layout exactly. There are flag bytes at 0, 1,
    /// 32, 33, 34, 64 and 96, ints at 28, 60, 92 and 124, and 24-byte strings at 4, 36, 68 and 100.
    /// Shifting any one of them reads a neighbouring field.
    /// </summary>
    internal static unsafe void OnConfMgmtStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, std.dt* operation, RTCSDK.ConfMgmtInfo* confInfo)
    {
        byte* native = (byte*)confInfo;
        WinRTCSDK.ConfMgmtInfoManaged info = new WinRTCSDK.ConfMgmtInfoManaged();
        info.callIndex = callIndex;
        // The operation string comes in as its own argument, separate from the struct.
        info.operation = new string(ieq(operation));
        info.chairmanUri = new string(ieq((std.dt*)(native + 4)));
        info.isExisting = *native != 0;
        info.isChairmanMode = *(native + 1) != 0;
        info.confRole = (WinRTCSDK.ConfRoleManaged)(*(int*)(native + 28));
        info.muteIsDisabled = *(native + 32) != 0;
        info.feccIsDisabled = *(native + 33) != 0;
        info.contentIsDisabled = *(native + 34) != 0;
        info.layoutMode = new string(ieq((std.dt*)(native + 36)));
        info.layoutDuration = *(int*)(native + 60);
        info.isRollCall = *(native + 64) != 0;
        info.rollCallUri = new string(ieq((std.dt*)(native + 68)));
        info.rollCallPi = *(int*)(native + 92);
        info.isCheckVenue = *(native + 96) != 0;
        info.venueUri = new string(ieq((std.dt*)(native + 100)));
        info.venuePi = *(int*)(native + 124);
        GetObserverCallbacks(observer).onConfMgmtStateChanged(info);
    }

    internal static unsafe void OnWaitingLengthChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, int waitingLength)
    {
    }

    internal static unsafe void OnCallInfo(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, std.dt* info)
    {
    }

    internal static unsafe void OnRecordingNotification(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, [MarshalAs(UnmanagedType.U1)] bool isStart, std.dt* uri)
    {
        ifc(uri);
    }

    /// <summary>
    /// Width, height and framerate are passed through unconverted.
    /// </summary>
    internal static unsafe void OnVideoStreamRequested(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey, int width, int height, float framerate)
    {
        WinRTCSDK.VideoStreamRequestInfoManaged info = new WinRTCSDK.VideoStreamRequestInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        info.width = width;
        info.height = height;
        info.framerate = framerate;
        // isContent is set only for the Content source. For any other key it is left as the new
        // object was constructed. The stream, release, received and removed handlers below all
        // repeat this check.
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onVideoStreamRequested(info);
    }

    internal static unsafe void OnVideoStreamReleased(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey)
    {
        WinRTCSDK.SourceIDInfoManaged info = new WinRTCSDK.SourceIDInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onVideoStreamReleased(info);
    }

    internal static unsafe void OnVideoSample(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceID, ALSAVIK.ft* buffer, int width, int height, ulong timestamp, MP.VideoSampleType sampleType)
    {
        ifc(sourceID);
    }

    internal static unsafe void OnAudioStreamRequested(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey)
    {
        WinRTCSDK.SourceIDInfoManaged info = new WinRTCSDK.SourceIDInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onAudioStreamRequested(info);
    }

    internal static unsafe void OnAudioStreamReleased(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey)
    {
        WinRTCSDK.SourceIDInfoManaged info = new WinRTCSDK.SourceIDInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onAudioStreamReleased(info);
    }

    internal static unsafe void OnAudioStreamReceived(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey)
    {
        WinRTCSDK.SourceIDInfoManaged info = new WinRTCSDK.SourceIDInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onAudioStreamReceived(info);
    }

    internal static unsafe void OnAudioStreamRemoved(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* sourceId, MP.DataSourceKey datasourceKey)
    {
        WinRTCSDK.SourceIDInfoManaged info = new WinRTCSDK.SourceIDInfoManaged();
        info.sourceId = new string(ieq(sourceId));
        if (datasourceKey == MP.DataSourceKey.Content)
        {
            info.isContent = true;
        }
        GetObserverCallbacks(observer).onAudioStreamRemoved(info);
    }

    /// <summary>
    /// The CDR text fields sit 24 bytes apart: collection at 8, time at 32, module at 56,
    /// description at 80 and details at 104. The assignments follow the managed field order, not
    /// the offset order.
    /// </summary>
    internal static unsafe void OnCDRReport(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.CDRParam* param)
    {
        byte* native = (byte*)param;
        WinRTCSDK.CDREventInfoManaged info = new WinRTCSDK.CDREventInfoManaged();
        info.collection = new string(ieq((std.dt*)(native + 8)));
        info.content.description = new string(ieq((std.dt*)(native + 80)));
        info.content.details = new string(ieq((std.dt*)(native + 104)));
        info.content.module = new string(ieq((std.dt*)(native + 56)));
        info.content.time = new string(ieq((std.dt*)(native + 32)));
        GetObserverCallbacks(observer).onCDRReport(info);
    }

    /// <summary>
    /// The layout list is a native vector at offset 8. It is walked with GetLayoutCount and
    /// GetLayoutAt, and each element is copied into a managed array before the callback runs.
    /// </summary>
    internal static unsafe void OnLayoutChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.SDKLayoutResult* result)
    {
        byte* native = (byte*)result;
        WinRTCSDK.LayoutChangedInfoManaged changedInfo = new WinRTCSDK.LayoutChangedInfoManaged();
        std.brl* layouts = (std.brl*)(native + 8);
        // With a count of 2, for example, the loop reads elements at the vector's begin address
        // plus 0 and plus 132.
        int count = (int)GetLayoutCount(layouts);
        WinRTCSDK.SDKLayoutInfoManaged[] layoutInfos = new WinRTCSDK.SDKLayoutInfoManaged[count];
        for (int i = 0; i < count; i++)
        {
            byte* item = (byte*)GetLayoutAt(layouts, (uint)i);
            WinRTCSDK.SDKLayoutInfoManaged layoutInfo = new WinRTCSDK.SDKLayoutInfoManaged();
            // The int is reinterpreted as uint without any range check. A native value of -1
            // becomes 4294967295.
            layoutInfo.participantId = (uint)(*(int*)item);
            layoutInfo.ssrc = (uint)(*(int*)(item + 4));
            layoutInfo.feccOri = (uint)(*(int*)(item + 8));
            layoutInfo.remoteType = (WinRTCSDK.DevTypeManaged)(*(int*)(item + 12));
            layoutInfo.remoteName = new string(ieq((std.dt*)(item + 16)));
            layoutInfo.remoteID = new string(ieq((std.dt*)(item + 40)));
            layoutInfo.remoteAlias = new string(ieq((std.dt*)(item + 64)));
            layoutInfo.dataSourceID = new string(ieq((std.dt*)(item + 88)));
            // Four consecutive flag bytes at 112 through 115 are read. The next int is read at
            // 120.
            layoutInfo.isAudioMute = *(item + 112) != 0;
            layoutInfo.isVideoMute = *(item + 113) != 0;
            layoutInfo.isActiveSpeaker = *(item + 114) != 0;
            layoutInfo.isContent = *(item + 115) != 0;
            layoutInfo.layoutVideoState = (WinRTCSDK.LayoutVideoStateManaged)(*(int*)(item + 120));
            layoutInfo.layoutUIResources = new WinRTCSDK.UILayoutResourceManaged();
            // Only 4 bytes are read here, and they are widened into an IntPtr.
            layoutInfo.layoutUIResources.viewId = new IntPtr(*(int*)(item + 124));
            layoutInfo.videoMuteReason = (WinRTCSDK.MuteReasonManaged)(*(int*)(item + 128));
            layoutInfos[i] = layoutInfo;
        }
        // The top-level flags sit in the first three bytes and the participant count at offset 4.
        // They are read after the loop, but the order does not matter because nothing is written
        // back.
        changedInfo.hasContent = *native != 0;
        changedInfo.showContent = *(native + 1) != 0;
        changedInfo.hasVideoContent = *(native + 2) != 0;
        changedInfo.participantsCount = *(int*)(native + 4);
        changedInfo.layoutInfos = layoutInfos;
        GetObserverCallbacks(observer).onLayoutChanged(changedInfo);
    }

    internal static unsafe void OnFaceDetection(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.AI_FaceDetectionResult* result)
    {
    }

    internal static unsafe void OnMotionDetection(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.AI_MotionDetectionResult* result)
    {
    }

    internal static unsafe void OnDetectionStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, [MarshalAs(UnmanagedType.U1)] bool detected)
    {
    }

    /// <summary>
    /// The decibel value is forwarded as received, with no clamping.
    /// </summary>
    internal static unsafe void OnSetMicVolumeRequest(WinRTCSDK.WinRTCSDKContextObserver* observer, float volumeDB)
    {
        WinRTCSDK.MicVolumeInfoManaged info = new WinRTCSDK.MicVolumeInfoManaged();
        info.volumeDB = volumeDB;
        GetObserverCallbacks(observer).onSetMicVolumeRequest(info);
    }

    internal static unsafe void OnMicArrayBestMicChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int bestMic)
    {
        WinRTCSDK.MicArrayBestMicInfoManaged info = new WinRTCSDK.MicArrayBestMicInfoManaged();
        info.bestMic = bestMic;
        GetObserverCallbacks(observer).onMicArrayBestMicChanged(info);
    }

    internal static unsafe void OnVideoStatusChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.VideoStatus status)
    {
    }

    internal static unsafe void OnUdpBlockReport(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
        // No payload is sent, so the callback gets only the notification.
        GetObserverCallbacks(observer).onUdpBlockReport();
    }

    /// <summary>
    /// The direction is cast by number into the managed enum. Speed and angle pass through
    /// unchecked.
    /// </summary>
    internal static unsafe void OnStartMotor(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.MotorDirection direction, int speed, int angle)
    {
        WinRTCSDK.CameraOperateManaged info = new WinRTCSDK.CameraOperateManaged();
        info.direction = (WinRTCSDK.MotorDirectionManaged)direction;
        info.speed = speed;
        info.angle = angle;
        GetObserverCallbacks(observer).onStartMotor(info);
    }

    internal static unsafe void OnStopMotor(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
        GetObserverCallbacks(observer).onStopMotor();
    }

    internal static unsafe void OnStopTiltCamera(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
        GetObserverCallbacks(observer).onStopTiltCamera();
    }

    internal static unsafe void OnStopZoom(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
        GetObserverCallbacks(observer).onStopZoom();
    }

    internal static unsafe void OnTimeDiff(WinRTCSDK.WinRTCSDKContextObserver* observer, int diff)
    {
    }

    internal static unsafe void OnNotification(WinRTCSDK.WinRTCSDKContextObserver* observer)
    {
    }

    internal static unsafe void OnUploadFileRequested(WinRTCSDK.WinRTCSDKContextObserver* observer, RTCSDK.UploadFileType fileType, std.dt* comments)
    {
    }

    internal static unsafe void OnRelayInfo(WinRTCSDK.WinRTCSDKContextObserver* observer, std.dt* relayInfo)
    {
    }

    internal static unsafe void OnMediaException(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, RTCSDK.MediaExeptionType exceptionType, std.dt* description)
    {
        ifc(description);
    }

    internal static unsafe void OnCallNotification(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex)
    {
    }

    internal static unsafe void OnDualStreamStateChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int callIndex, RTCSDK.DualStreamState state, RTCSDK.DualStreamMode mode, RTCSDK.DualStreamReason reason)
    {
        // The state, mode and reason are passed straight as cast enums rather than wrapped in an
        // info object.
        GetObserverCallbacks(observer).onDualStreamStateChanged(callIndex, (WinRTCSDK.DualStreamStateManaged)state, (WinRTCSDK.DualStreamModeManaged)mode, (WinRTCSDK.DualStreamReasonManaged)reason);
    }

    internal static unsafe void OnSsrcNotification(WinRTCSDK.WinRTCSDKContextObserver* observer, uint ssrc)
    {
    }

    internal static unsafe void OnBandwidthChanged(WinRTCSDK.WinRTCSDKContextObserver* observer, int newBw)
    {
    }

    internal static unsafe void OnPortInfo(WinRTCSDK.WinRTCSDKContextObserver* observer, int portId, std.brv* infoMap)
    {
    }

    /// <summary>
    /// The string list is read through its first pointer, with 24-byte elements. Position 3, for
    /// example, resolves to begin plus 72. There is no bounds check, so the caller must keep
    /// position below the element count.
    /// </summary>
    internal static unsafe std.dt* GetStringAt(std.ic* strings, uint position)
    {
        return (std.dt*)(*(byte**)strings + position * 24u);
    }

    /// <summary>
    /// The count is derived from the first two pointers of the vector, begin and end, divided by
    /// the 132-byte element size. For example, begin 0x1000 and end 0x1108 differ by 264 bytes,
    /// giving 2 elements.
    /// </summary>
    internal static unsafe uint GetLayoutCount(std.brl* layouts)
    {
        byte** bounds = (byte**)layouts;
        return (uint)((bounds[1] - bounds[0]) / 132);
    }

    internal static unsafe RTCSDK.SDKLayoutInfo* GetLayoutAt(std.brl* layouts, uint position)
    {
        // This shares the 132-byte stride with GetLayoutCount. There is no bounds check, so
        // position must be below that count.
        return (RTCSDK.SDKLayoutInfo*)(*(byte**)layouts + position * 132u);
    }

    /// <summary>
    /// GCHandle.Alloc creates a normal handle, which keeps the callbacks object reachable until
    /// FreeCallbacksHandle runs. Its IntPtr is written into the slot, and the same handle pointer
    /// is returned to the caller.
    /// </summary>
    internal static unsafe bro* InitCallbacksHandle(bro* handle, WinRTCSDK.IWinRTCSDKCallbacks callbacks)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(callbacks));
        return handle;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeCallbacksHandle(bro* handle)
    {
        // This frees the handle that InitCallbacksHandle stored. Afterwards the slot is zeroed, so
        // a later GetCallbacks or a second free fails in GCHandle.FromIntPtr instead of touching a
        // released handle.
        GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
        gcHandle.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    [SecuritySafeCritical]
    internal static unsafe WinRTCSDK.IWinRTCSDKCallbacks GetCallbacks(bro* handle)
    {
        // This is called on every event. If the slot is zero, FromIntPtr throws
        // InvalidOperationException, and a target that does not implement the interface throws
        // InvalidCastException.
        GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (WinRTCSDK.IWinRTCSDKCallbacks)gcHandle.Target;
    }
}
