// Stand-in for the native RTC SDK's context object (the SDK is a device and media host that can't
// be had here), compiled into the WinRTCSDK assembly. It keeps the state it is told - calls,
// chosen devices, mutes, streams, content - and reports through IWinRTCSDKCallbacks, on its own
// event thread, the changes a real SDK would: a dialled call Dialing then InCall, a hang-up Idle,
// a dual stream start Starting then Started and a stop Stopping then Stopped, content sending the
// content state with the content server's address, resource and key. It has no devices to list.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace WinRTCSDK
{
    public class WinRTCSDKContext
    {
        private class Call
        {
            public string uri;
            public CallModeManaged mode;
            public string contentResourceId;
        }

        private readonly IWinRTCSDKCallbacks mCallbacks;
        private readonly WinRTCSDKParam mParam;
        private readonly BlockingCollection<Action> mEvents = new BlockingCollection<Action>();
        private readonly Thread mEventThread;
        private readonly Dictionary<int, Call> mCalls = new Dictionary<int, Call>();
        private readonly Dictionary<MediaDevTypeManaged, string> mChosenDevices = new Dictionary<MediaDevTypeManaged, string>();
        private readonly Dictionary<VideoCaptureOrdinalManaged, bool> mVideoMute = new Dictionary<VideoCaptureOrdinalManaged, bool>();
        private int mNextCallIndex = 1;
        private bool mMicMute;
        private bool mSpeakerMute;
        private bool mDualStreamSupport = true;
        private bool mMediaFileShareOnly;
        private bool mCapturing;
        private string mMediaFile;
        private Rectangle mScreenRect;
        private string mDisplayName = "";
        private string mServerAddress = "";
        private string mMediaProxy = "";

        public WinRTCSDKContext(WinRTCSDKParam param, IWinRTCSDKCallbacks callbacks)
        {
            mParam = param;
            mCallbacks = callbacks;
            mEventThread = new Thread(() =>
            {
                foreach (Action report in mEvents.GetConsumingEnumerable())
                {
                    report();
                }
            });
            mEventThread.Name = "WinRTCSDK events";
            mEventThread.IsBackground = true;
            mEventThread.Start();
        }

        private void report(Action callback)
        {
            if (!mEvents.IsAddingCompleted)
            {
                mEvents.Add(callback);
            }
        }

        private void reportCallState(int callIndex, CallStateManaged state, string uri, string reason)
        {
            string meetingId = uri.Split('@')[0];
            var info = new CallStateChangedInfoManaged { callIndex = callIndex, state = state, reason = reason, meetingId = meetingId, remoteURI = uri, vcnumber = meetingId };
            report(() => mCallbacks.onCallStateChanged(info));
        }

        /// <summary>
        /// Dials the URI; returns the new call's index.
        /// </summary>
        public int makeCall(string uri, CallModeManaged mode, string password, string liveId, bool useCamera, string extra)
        {
            // The password, live ID, camera flag and extra are ignored and no connection is made:
            // every call succeeds, with Dialing and InCall queued before the index is returned.
            int callIndex;
            lock (mCalls)
            {
                callIndex = mNextCallIndex++;
                mCalls[callIndex] = new Call { uri = uri, mode = mode };
            }
            reportCallState(callIndex, CallStateManaged.Dialing, uri, "");
            reportCallState(callIndex, CallStateManaged.InCall, uri, "");
            return callIndex;
        }

        public void hangup(int callIndex, string reason)
        {
            Call call;
            lock (mCalls)
            {
                if (!mCalls.TryGetValue(callIndex, out call))
                {
                    return;
                }
                mCalls.Remove(callIndex);
            }
            reportCallState(callIndex, CallStateManaged.Idle, call.uri, string.IsNullOrEmpty(reason) ? "CANCEL" : reason);
        }

        public void SetMicMute(bool mute)
        {
            mMicMute = mute;
            report(() => mCallbacks.onAudioVolumeChanged(MediaDevTypeManaged.AUDIO_INPUT, mute ? 0 : 100, mute));
        }

        public void SetSpeakerMute(bool mute)
        {
            mSpeakerMute = mute;
            report(() => mCallbacks.onAudioVolumeChanged(MediaDevTypeManaged.AUDIO_OUTPUT, mute ? 0 : 100, mute));
        }

        public void SetVideoMute(VideoCaptureOrdinalManaged ordinal, bool mute)
        {
            mVideoMute[ordinal] = mute;
        }

        public MediaDevInfoManaged[] GetMediaDevList(MediaDevTypeManaged type)
        {
            return new MediaDevInfoManaged[0];
        }

        public void ChooseMediaDev(ChooseDevParamManaged param)
        {
            mChosenDevices[param.devType] = param.symbolicLink;
        }

        public void dualStreamStart(int callIndex, DualStreamModeManaged mode, DualStreamTypeManaged type)
        {
            if (!hasCall(callIndex) || !mDualStreamSupport)
            {
                report(() => mCallbacks.onDualStreamStateChanged(callIndex, DualStreamStateManaged.DualStreamFailed, mode, default(DualStreamReasonManaged)));
                return;
            }
            report(() => mCallbacks.onDualStreamStateChanged(callIndex, DualStreamStateManaged.DualStreamStarting, mode, default(DualStreamReasonManaged)));
            report(() => mCallbacks.onDualStreamStateChanged(callIndex, DualStreamStateManaged.DualStreamStarted, mode, default(DualStreamReasonManaged)));
        }

        public void dualStreamStop(int callIndex, DualStreamModeManaged mode, DualStreamTypeManaged type)
        {
            report(() => mCallbacks.onDualStreamStateChanged(callIndex, DualStreamStateManaged.DualStreamStopping, mode, default(DualStreamReasonManaged)));
            report(() => mCallbacks.onDualStreamStateChanged(callIndex, DualStreamStateManaged.DualStreamStopped, mode, default(DualStreamReasonManaged)));
        }

        /// <summary>
        /// Content goes to the content server at the server address, under a new resource and key.
        /// </summary>
        public void startSendContent(int callIndex, int clientId, int contentType)
        {
            Call call;
            lock (mCalls)
            {
                if (!mCalls.TryGetValue(callIndex, out call))
                {
                    return;
                }
                call.contentResourceId = Guid.NewGuid().ToString("N");
            }
            var info = new ContentStateInfoManaged
            {
                callIndex = callIndex, clientId = clientId, contentState = ContentStateManaged.Connected,
                contentResourceId = call.contentResourceId, contentKey = Guid.NewGuid().ToString("N"), restUrl = "http://" + mServerAddress
            };
            report(() => mCallbacks.onContentStateChanged(info));
        }

        public void stopSendContent(int callIndex, int clientId)
        {
            var info = new ContentStateInfoManaged { callIndex = callIndex, clientId = clientId, contentState = ContentStateManaged.ContentState_Idle, contentResourceId = "", contentKey = "", restUrl = "" };
            report(() => mCallbacks.onContentStateChanged(info));
        }

        public void setSeleteScreenRect(Rectangle rect)
        {
            mScreenRect = rect;
        }

        public void startScreenCapture()
        {
            mCapturing = true;
        }

        public void stopScreenCapture()
        {
            mCapturing = false;
        }

        public void mediaFilePrepare(string path, float volume)
        {
            // Nothing is played and the volume is ignored; the path is kept only for saveDump.
            mMediaFile = path;
        }

        public void setMediaFileShareOnlyMode()
        {
            mMediaFileShareOnly = true;
        }

        public void setDualStreamSupport(bool support)
        {
            mDualStreamSupport = support;
        }

        /// <summary>
        /// The roster is the calls' remote URIs, one a line, in Base64.
        /// </summary>
        public void getStatistics(RTCSDKStatisticsManaged statistics)
        {
            string roster;
            lock (mCalls)
            {
                roster = string.Join("\n", mCalls.Values.Select(c => c.uri));
            }
            statistics.staDBA = mDualStreamSupport ? "dual stream" : "single stream";
            statistics.staETC = string.Format("mic {0}, speaker {1}, capture {2}", mMicMute ? "muted" : "on", mSpeakerMute ? "muted" : "on", mCapturing ? "on" : "off");
            // The traffic figures are fixed at "0", since no media flows.
            statistics.staARX = statistics.staATX = statistics.staVRX = statistics.staVTX = "0";
            statistics.staCARX = statistics.staCATX = statistics.staCVRX = statistics.staCVTX = "0";
            statistics.staRoster = Convert.ToBase64String(Encoding.UTF8.GetBytes(roster));
        }

        /// <summary>
        /// Writes the state it keeps into the log folder.
        /// </summary>
        public void saveDump()
        {
            string folder = mParam.logpath ?? "";
            Directory.CreateDirectory(folder);
            var dump = new StringBuilder();
            lock (mCalls)
            {
                foreach (KeyValuePair<int, Call> call in mCalls)
                {
                    dump.AppendLine("call " + call.Key + " " + call.Value.uri + " " + call.Value.mode);
                }
            }
            foreach (KeyValuePair<MediaDevTypeManaged, string> device in mChosenDevices)
            {
                dump.AppendLine("device " + device.Key + " " + device.Value);
            }
            foreach (KeyValuePair<VideoCaptureOrdinalManaged, bool> camera in mVideoMute)
            {
                dump.AppendLine("camera " + camera.Key + (camera.Value ? " muted" : " on"));
            }
            dump.AppendLine("display name " + mDisplayName + ", server " + mServerAddress + ", media proxy " + mMediaProxy);
            dump.AppendLine("screen " + mScreenRect + ", media file " + mMediaFile + (mMediaFileShareOnly ? " (share only)" : ""));
            File.WriteAllText(Path.Combine(folder, "rtcsdk-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".dump"), dump.ToString());
        }

        public void setDisplayName(string displayName)
        {
            mDisplayName = displayName;
        }

        public void setServerAddress(string serverAddress)
        {
            mServerAddress = serverAddress;
        }

        public void setMediaProxy(string host, int port)
        {
            mMediaProxy = host + ":" + port;
        }

        /// <summary>
        /// Hangs up what is left and stops reporting.
        /// </summary>
        public void shutdown()
        {
            foreach (int callIndex in mCalls.Keys.ToList())
            {
                hangup(callIndex, "SHUTDOWN");
            }
            mEvents.CompleteAdding();
            mEventThread.Join(2000);
        }

        private bool hasCall(int callIndex)
        {
            lock (mCalls)
            {
                return mCalls.ContainsKey(callIndex);
            }
        }
    }
}
