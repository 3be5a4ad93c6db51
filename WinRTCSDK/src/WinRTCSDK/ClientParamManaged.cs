/*
 * Input parameters for a client-side bandwidth test. They cover local, gateway and server
 * addressing, the network type, the starting bitrate, upload and download bitrates and packet
 * sizes, and the test duration.
 */
using System;

namespace WinRTCSDK
{
    public class ClientParamManaged
    {
        /// <summary>
        /// Sets every string field to an empty string so that none starts as null. Numeric and
        /// Boolean fields keep their defaults of zero and false.
        /// </summary>
        public ClientParamManaged()
        {
            localIp = "";
            gwIp = "";
            gwMacAddr = "";
            localIp = "";
            serverIp = "";
            netKey = "";
            osVersion = "";
        }

        public String localIp;         //!< 本地IP地址
        public UInt16 localPort;       //!< 本地端口

        public String gwIp;            //!< 网关IP地址，必须的
        public String gwMacAddr;       //!< 网关MAC地址，必须的

        public String serverIp;        //!< 服务端IP地址
        public UInt16 serverPort;      //!< 服务端端口，意义同nStartPort

        public UInt64 userId;          //!< 用户ID，映射到结果中

        public UInt32 netType;         //!< 网络类型，目前支持1－局域网, 2-广域网，必须指定服务端的网络类型
        public String netKey;          //!< 可选的，支持VPN类型的网络标识

        public UInt32 signalLevel;     //!< 可选的，信号强度，建议为0
        public UInt32 startBitrate;	   //!< 测试起始码率

        public UInt32 uploadBitrate;   //!< 上行码率，单位为kbps，必须的         
        /// <summary>
        /// The constructor leaves this at 0; the 1250-byte default named in the comment is not
        /// assigned in this class.
        /// </summary>
        public UInt16 uploadPkgSize;   //!< 上行包长，单位为Byte，可选的，缺省为1250，有效值1000～1400

        public UInt32 downloadBitrate; //!< 下行码率，单位为kbps，可选，减小检测时间，适应从外网到内网的测试场景
        /// <summary>
        /// As with uploadPkgSize, a new instance holds 0 here, not 1250.
        /// </summary>
        public UInt16 downloadPkgSize; //!< 下行包长，单位为Byte，可选的，缺省为1250，有效值1000～1400
        /// <summary>
        /// Unsigned milliseconds, so 10000 means a ten-second test.
        /// </summary>
        public UInt32 duration;        //!< 检测时长，msg为单位

        public Boolean isAutoDetect;   //!< 不用填写reserverd
        public UInt32 pingTimeout;     //!< 不用填写
        public String osVersion;       ///<!用表达系统信息，linux下为“CCdvcerterLinux”，windows7下为“CCdvcerterWindows7” reserverd
    }
}
