using System;

namespace WinRTCSDK
{
    public class DisplayManaged
    {
        /// <summary>
        /// All numbers are unsigned, so a subtraction like sendTTL - recvTTL can wrap.
        /// </summary>
        public String remoteIp;   //<!保存 ip 
        public UInt32 size;            //<!大小  
        public UInt32 rtt;             //<!rtt 
        public UInt32 sendTTL;         //<!发送端的 TTL
        public UInt32 recvTTL;         //<!接收端的TTL
        public UInt32 seq;             //<!序列号
    }
}
