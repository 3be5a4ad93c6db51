/*
 * Incoming-call notification: the new call's index and its CallInfoManaged details.
 */
using System;

namespace WinRTCSDK
{
    public class IncomingCallInfoManaged
    {
        public Int32 callIndex;						    //<! 来电索引
        public CallInfoManaged callInfo;				    //<! 来电信息
    }
}
