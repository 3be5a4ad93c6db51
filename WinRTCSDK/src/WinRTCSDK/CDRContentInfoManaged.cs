/*
 * Holds the content of one call-detail-record entry. The time is kept both as display text and as
 * a 64-bit numeric timestamp.
 */
using System;

namespace WinRTCSDK
{
    public class CDRContentInfoManaged
    {
        public String module;
        public String description;
        public String details;
        public String time;
        public Int64 timestamp;
        public String device;
    }
}
