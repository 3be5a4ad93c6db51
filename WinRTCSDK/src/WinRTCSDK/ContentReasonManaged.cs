/*
 * An enumeration for content reasons, declared with no members.
 */
namespace WinRTCSDK
{
    public enum ContentReasonManaged
    {
    }
}
