/*
 * Wraps a single free-text event report string.
 */
using System;

namespace WinRTCSDK
{
    public class EventReportInfoManaged
    {
            public String reportInfo;															
    }
}
