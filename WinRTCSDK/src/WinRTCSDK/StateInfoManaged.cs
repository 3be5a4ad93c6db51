/*
 * Interim bandwidth-detection state for one endpoint and one direction, carrying the measurement
 * computed so far.
 */
using System;

namespace WinRTCSDK
{
    public class StateInfoManaged
    {
        public Boolean isSend;                  //!< 是否为发送
        public UInt32 endpointId;              //!< 本端点的ID
        public DetectResultDetailManaged detailResult;   //!< 已算出的结果，包括设置速率、实际速率、延迟、抖动、丢包等信息
    }
}
