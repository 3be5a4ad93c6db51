/*
 * Holds eleven public string fields of statistics, each null until it is assigned, and because no
 * field is numeric, any count or rate here arrives as text.
 */
using System;

namespace WinRTCSDK
{
    public class RTCSDKStatisticsManaged
    {
        public String staDBA;
        public String staETC;
        public String staARX;
        public String staATX;
        public String staVRX;
        public String staVTX;
        public String staCARX;
        public String staCATX;
        public String staCVRX;
        public String staCVTX;
        public String staRoster;                    //!< 与会者列表，Base64
    }
}
