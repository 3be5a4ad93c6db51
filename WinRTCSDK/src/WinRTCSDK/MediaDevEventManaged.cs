namespace WinRTCSDK
{
    /// <summary>
    /// Three events numbered 0 to 2 in declaration order, with MEDIA_DEV_ADDED as the default zero
    /// value.
    /// </summary>
    public enum MediaDevEventManaged
    {
        MEDIA_DEV_ADDED,
        MEDIA_DEVICE_REMOVED,
        SaveDefault
    }
}
