/*
 * Pairs an instant-message text with the index of its call.
 */
using System;

namespace WinRTCSDK
{
    public class IMNotificationManaged
    {
        public Int32 callIndex;
        public String msg;
    }
}
