/*
 * Traceroute outcome: the target, the hop limit, and a jagged array holding one inner array of
 * probe records for each hop.
 */
using System;

namespace WinRTCSDK
{
    public class TracerouteResultManaged
    {
        public String targetIp;                        //!< tracerout地址
        public Int32 maxHop;                                    //!< tracerout调组数
        public TracertRecoderManaged[][] hopVector;                              //!< tracerout每一跳的ip地址和时间
    }
}
