using System;

namespace WinRTCSDK
{
    public class ServerParamManaged
    {
        public String localIp;         //!< 本地IP地址

        public String externalIp;      //!< 外网IP地址，当多网卡时，指定服务端监听启动的外网IP地址

        public UInt16 startPort;       //!< 配置申请的业务端口范围的起始端口号，必须配置，用来提供 socket bind 绑定业务端口范围，服务器udp端口段起始，大于0小于65536
        public UInt16 cmdPort;         //!< 监听的命令端口，必须的，提供socket bind绑定命令端口，1024～65535

        public UInt32 maxClientNum;    ///<!预留字段
        /// <summary>
        /// The business ports run from startPort to startPort + appNumber. For example, 10000 + 500
        /// gives 10000 to 10500. Keep the sum below 65536.
        /// </summary>
        public UInt32 appNumber;       //!< 业务连接数范围，业务端口资源段的结束端口号为：nStartPort + nAppNumber，必须配置, 1~65535

        public UInt32 statisticsInterval;  //!<  数据统计粒度,检测结果的输出粒度，可选的，不填则默认为10，单位为秒
    }
}
