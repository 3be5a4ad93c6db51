/*
 * Three states numbered 0 to 2 in declaration order, with ContentState_Idle as the default zero
 * value, so reordering the members changes their numbers.
 */
namespace WinRTCSDK
{
    public enum ContentStateManaged
    {
        ContentState_Idle,
        Connected,
        ContentState_Resumed
    }
}
