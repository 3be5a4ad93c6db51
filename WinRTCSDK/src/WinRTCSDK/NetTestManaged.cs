/*
 * Network test request: the test type, plus ping target, interval, duration and size fields that
 * are all marked reserved.
 */
using System;

namespace WinRTCSDK
{
    public class NetTestManaged
    {
        public TestTypeManaged type;        //!< 检测的类型
        public String pingIp;                //!< ping目标ip 保留
        public Int32 pingInterval;           //!<  保留
        public Int32 duration;               //!<  保留
        public Int32 pingSize;               //!<  保留
    }
}
