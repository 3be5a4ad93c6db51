namespace VellaLix.Module.RestAPI
{
    public class CloudMeetingRoom
    {
        public string displayName;
        public string meetingNumber;
        public string password;
    }
}
