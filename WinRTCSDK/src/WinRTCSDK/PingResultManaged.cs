using System;

namespace WinRTCSDK
{
    /// <summary>
    /// Summary of one ping run. The RTT statistics are Double, so an average like 12.5 keeps its
    /// fraction.
    /// </summary>
    public class PingResultManaged
    {
        public String targetIp;             //!< ping地址
        public Int32 interval;               //!< ping间隔

        public Int32 totalPktNum;        //!< 已发送包的个数
        public Double lostRate;            //!< ping丢包率
        public Double avrRtt;                    //!< ping rtt的均值
        public Double minRtt;                    //!< ping rtt的最小值
        public Double maxRtt;                    //!< ping rtt的最大值
        public Double stdRtt;                    //!< ping rtt的方差
        public String errorString;          //!< 错误描述的字符串
        public Boolean isPingGw;                 //!< 是否ping网关
    }
}
