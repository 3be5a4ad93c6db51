/*
 * Carries one signaling message as a single string.
 */
using System;

namespace WinRTCSDK
{
    public class SigMsgInfoManaged
    {
        public String message;															//!< 信令消息
    }
}
