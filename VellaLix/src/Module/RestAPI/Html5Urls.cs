/*
 * Web page addresses from getHtml5Urls; a field the JSON omits stays an empty string rather than
 * null.
 */
namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// 网页地址模板
    /// </summary>
    public class Html5Urls
    {
        public string liveHostUrl = "";
        public string liveListUrl = "";
        public string meetingControlUrl = "";
        public string pcScheduledMeetingUrl = "";
        public string newScheduledMeetingUrl = "";
        public string shareCenterUrl = "";
    }
}
