/*
 * Two call modes: Incall and InOnlyContentTransferCall.
 */
namespace WinRTCSDK
{
    public enum CallModeManaged
    {
        Incall,
        InOnlyContentTransferCall
    }
}
