/*
 * Signals the start or stop of recording for a call index, with the related URI.
 */
using System;

namespace WinRTCSDK
{
    public class RecordStateNotifyManaged
    {
        public Int32 callIndex;
        public Boolean isStart;
        public String uri;
    }
}
