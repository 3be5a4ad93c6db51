/*
 * A scheduled meeting pushed by the access server; an omitted password stays empty.
 */
namespace VellaLix.Module.RestAPI
{
    public class ScheduleMeetingContent
    {
        public long startTime;              // 毫秒
        public long endTime;
        public string title;
        public string conferenceNumber;
        public string id;
        public string password = "";
    }
}
