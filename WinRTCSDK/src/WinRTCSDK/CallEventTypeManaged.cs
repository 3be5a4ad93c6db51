/*
 * An enumeration of call event types, declared with no members.
 */
namespace WinRTCSDK
{
    public enum CallEventTypeManaged
    {
    }
}
