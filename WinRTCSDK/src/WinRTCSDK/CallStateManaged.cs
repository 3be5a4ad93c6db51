/*
 * Five call states, declared as Idle, PreCallInit, Dialing, InCall, Failed.
 */
namespace WinRTCSDK
{
    public enum CallStateManaged
    {
        Idle,
        PreCallInit,
        Dialing,
        InCall,
        Failed
    }
}
