/*
 * Ties a callee's state to a call index. Despite its name, remoteURI holds a whole
 * CalleeStateInfoManaged object, not a string.
 */
using System;

namespace WinRTCSDK
{
    public class ConfereeStateInfoManaged
    {
        public Int32 callIndex;						//!< 会议索引
        public CalleeStateInfoManaged remoteURI;				//!< 被叫状态
    }
}
