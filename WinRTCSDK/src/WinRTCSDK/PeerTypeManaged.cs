namespace WinRTCSDK
{
    /// <summary>
    /// An enum with no named members, so each value is a cast integer, zero by default.
    /// </summary>
    public enum PeerTypeManaged
    {
    }
}
