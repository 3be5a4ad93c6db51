/*
 * One bandwidth-detection measurement: configured and achieved kbps, loss percentage, jitter,
 * round-trip time, out-of-order count and packet count.
 */
using System;

namespace WinRTCSDK
{
    public class DetectResultDetailManaged
    {
        public UInt32 setBandwidth;        //!< 设置码率，单位为kbps
        /// <summary>
        /// Compare this with setBandwidth to see how much of the requested rate was reached; for
        /// example, 800 against 1000 kbps is 80%.
        /// </summary>
        public UInt32 bandwidth;     //!< 码率（实际值），单位为kbps
        public UInt32 lostRate;      //!< 丢包率，%
        public UInt32 jitter;        //!< 抖动，最大值，单位为ms，去掉最大值之后的平均值，单位为ms 
        public UInt32 rtt;           //!< 往返时延，单位为ms
        public UInt32 missorder;     //!< 乱序个数
        public UInt32 pktNum;        //!< 实际收发包数
    }
}
