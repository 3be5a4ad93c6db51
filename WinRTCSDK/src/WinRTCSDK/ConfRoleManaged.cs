/*
 * An enumeration for conference roles, declared with no members.
 */
namespace WinRTCSDK
{
    public enum ConfRoleManaged
    {
    }
}
