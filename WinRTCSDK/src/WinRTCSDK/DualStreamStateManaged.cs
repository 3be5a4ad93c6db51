namespace WinRTCSDK
{
    /// <summary>
    /// Six states numbered 0 to 5 in declaration order, with DualStreamStopped as the default zero
    /// value.
    /// </summary>
    public enum DualStreamStateManaged
    {
        DualStreamStopped,
        DualStreamProvisioningMsg,
        DualStreamStarting,
        DualStreamStarted,
        DualStreamStopping,
        DualStreamFailed
    }
}
