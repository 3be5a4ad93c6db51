/*
 * Describes one call's state for managed code: who the remote party is, the call rate and mode,
 * the call and content state, the disconnect reason, and the meeting identifiers.
 */
using System;

namespace WinRTCSDK
{
    public class CallInfoManaged
    {
        public String remoteName;											
        public String remoteURI;											
        public String remoteTel;											
        public Int32 callRate;												
        public PeerTypeManaged peerType;									
        public CallModeManaged callMode;									
        public CallStateManaged callState;
        public ContentStateManaged contentState;
        public String disconnectReason;
        public String vcNumber;
        public String meetingId;
        public Boolean caller;
        public String append;
        public String groupvc;
    }
}
