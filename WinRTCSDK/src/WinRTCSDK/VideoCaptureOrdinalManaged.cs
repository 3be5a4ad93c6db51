namespace WinRTCSDK
{
    /// <summary>
    /// Two capture slots numbered 0 and 1 in declaration order, with VIDEO_PRIMARY as the default
    /// zero value.
    /// </summary>
    public enum VideoCaptureOrdinalManaged
    {
        VIDEO_PRIMARY,
        LOCAL_VIDEO_CAPTURE_SHARE
    }
}
