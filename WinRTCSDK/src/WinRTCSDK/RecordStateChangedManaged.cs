/*
 * Reports a recording state change for a remote URI, with a reason text and a flag for whether it
 * was recorded.
 */
using System;

namespace WinRTCSDK
{
    public class RecordStateChangedManaged
    {
        public String remoteUri;
        public RecordingStateManaged state;
        public String reason;
        public Boolean isRecorded;
    }
}
