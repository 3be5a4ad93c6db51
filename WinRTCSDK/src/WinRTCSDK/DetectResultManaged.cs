/*
 * Full result of one bandwidth-detection run. It holds per-direction measurement arrays and
 * required quality levels, plus identifiers for the user, network, endpoint and remote IP.
 */
using System;

namespace WinRTCSDK
{
    public class DetectResultManaged
    {
        /// <summary>
        /// This class defines no constructor, so both arrays stay null until they are assigned.
        /// </summary>
        public DetectResultDetailManaged[] sendResult;   //!< 发送方向结果数组
        public DetectResultDetailManaged[] recvResult;   //!< 接收方向结果数组
        public UInt32 sendQualityLevel;            //!< 发送方向要求质量水平
        public UInt32 recvQualityLevel;            //!< 接收方向要求质量水平
        public UInt64 userId;                      //!< 用来区分该条信息属于哪个用户
        public String networkId;                   //!< 检测者所在的网络ID
        public UInt32 endpointId;                  //!< 检测端点节点ID
        /// <summary>
        /// Unsigned milliseconds, so 5000 means the whole detection took five seconds.
        /// </summary>
        public UInt64 runningTime;                 //!< 整个检测过程使用的总时间ms
        public String remoteIp;                    //!< 检测端ip地址
        public Boolean isAutoTest;                 //!< 用来判断是自动检测还是一般的带宽检测
    }
}
