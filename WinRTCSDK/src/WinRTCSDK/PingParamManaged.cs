/*
 * Ping request settings: target address, packet size, interval, ping mode, a gateway option and a
 * timeout in milliseconds. The duration and destination port fields are reserved. When pinging the
 * gateway, the gateway address replaces targetIp.
 */
using System;

namespace WinRTCSDK
{
    public class PingParamManaged
    {
        public String targetIp;             //!< pingip地址
        public Int32 dataSize;               //!< 发包大小
        public Int32 interval;               //!< ping包的间隔

        public PingModeManaged mode;                		//!< ping的方式
        public Boolean isPingGW;                         //!< 是否ping网关，为true则要先设置网关地址，不需要再设置targetIp
        public Int32 pingTimeout;                            //<! 超时时间，单位为毫秒
        public Int32 duration;                               //<! 保留
        public Int32 dstport;                                //<! 保留
    }
}
