/*
 * Reports that a call was replaced. It carries the old and new call indices and the new meeting's
 * id, URI and VC number.
 */
using System;

namespace WinRTCSDK
{
    public class CallReplaceInfoManaged
    {
        public CallModeManaged callMode;			//会议类型
        public Int32 oldCallIndex;			        //原会议索引
        public Int32 callIndex;					    //新会议索引
        public String newMeetingId;			        //新会议id
        public String newRemoteUri;			        //新会议uri
        public String vcNmuber;					    //新会议vc号
    }
}
