/*
 * One cloud meeting room as getCloudMeetingRooms reads it from the server's JSON answer.
 */
namespace VellaLix.Module.RestAPI
{
    public class CloudMeetingRoom
    {
        public string displayName { get; set; }
        public string meetingNumber { get; set; }
        public string password { get; set; }
    }
}
