/*
 * Outcome of calling one callee: its URI, a success flag and the failure reason. The call mode is
 * a plain Int32, not the CallModeManaged enum.
 */
using System;

namespace WinRTCSDK
{
    public class CalleeStateInfoManaged
    {
        public String remoteURI;													//!< 被叫URI
        public Boolean isSuccess;													//!< 被叫是否成功
        public String reason;														//!< 被叫失败原因
        public Int32 callmode;
    }
}
