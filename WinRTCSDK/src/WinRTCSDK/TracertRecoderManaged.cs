/*
 * One traceroute probe record: the responding device's IP and the elapsed time, both stored as
 * strings.
 */
using System;

namespace WinRTCSDK
{
    public class TracertRecoderManaged
    {
        public String hopIp;            //！<traceroute探测到到设备ip地址
        public String time;				//!< traceroute探测到到时长
    }
}
