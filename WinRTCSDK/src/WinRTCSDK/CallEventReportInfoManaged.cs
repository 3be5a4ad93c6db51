/*
 * Carries one call event report: the call's index, its event type and the event content as text.
 */
using System;

namespace WinRTCSDK
{
    public class CallEventReportInfoManaged
    {
        public Int32 callIndex;
        public CallEventTypeManaged callEventType;
        public string eventContent;
    }
}
