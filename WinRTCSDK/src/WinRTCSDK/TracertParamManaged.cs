/*
 * Traceroute request: the target address, the maximum hop count, the wait time per hop, and a
 * reserved usePing flag.
 */
using System;

namespace WinRTCSDK
{
    public class TracertParamManaged
    {
        public String targetIp;                 //!< tracert目标IP地址
        public Int32 maxHop;                             //!< 跳数
        public Int32 maxHopWait;                         //!< 等待时长
        public Boolean usePing;                          //!< 保留
    }
}
