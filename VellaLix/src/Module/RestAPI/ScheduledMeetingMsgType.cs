/*
 * AccessChannel parses messageType by name into these; any other name throws.
 */
namespace VellaLix.Module.RestAPI
{
    public enum ScheduledMeetingMsgType
    {
        SCHEDULED_MEETING_MESSAGE_TYPE_INVITE,
        SCHEDULED_MEETING_MESSAGE_TYPE_UPDATE,
        SCHEDULED_MEETING_MESSAGE_TYPE_CANCEL
    }
}
