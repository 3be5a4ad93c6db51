/*
 * Defines nine named values numbered 0 (SOFT) through 8 (UNKNOWN); default(SDKDeviceTypeManaged)
 * is SOFT.
 */
namespace WinRTCSDK
{
    public enum SDKDeviceTypeManaged
    {
        SOFT,
        HARD,
        BROWSER,
        TEL,
        RECORD,
        DESKTOP,
        H323GW,
        BRUCE,
        UNKNOWN
    }
}
