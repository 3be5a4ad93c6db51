/*
 * Payload for a call state change, keyed by call index. It carries the new state, a reason text,
 * and the meeting's addressing details.
 */
using System;

namespace WinRTCSDK
{
    public class CallStateChangedInfoManaged
    {
        public Int32 callIndex;					//通话索引
        public CallStateManaged state;			//通话状态
        public string reason;					//原因
        public string meetingId;				//会议号码
        public string remoteURI;				//远端URI
        public string vcnumber;					//会议号和域名
    }
}
