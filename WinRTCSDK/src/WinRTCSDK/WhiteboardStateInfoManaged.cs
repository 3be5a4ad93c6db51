/*
 * Whiteboard state notification for a call: a data string and a reason.
 */
using System;

namespace WinRTCSDK
{
    public class WhiteboardStateInfoManaged
    {
        public Int32 callIndex;				    //<! 通话索引
        public String data;                     //!< 数据
        public String reason;					//通过原因
    }
}
