/*
 * Carries a bandwidth-detection error code, plus a user id field that is marked reserved.
 */
using System;

namespace WinRTCSDK
{
    public class BwTestExceptionManaged
    {
        public UInt32 userId;             //!< 保留
        public UInt32 errorCode;          //!< 带宽检测错误代码
    }
}
