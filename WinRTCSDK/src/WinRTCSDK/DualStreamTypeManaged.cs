namespace WinRTCSDK
{
    /// <summary>
    /// Four types numbered 0 to 3 in declaration order, with MAIN_STREAM_MODE as the default zero
    /// value.
    /// </summary>
    public enum DualStreamTypeManaged
    {
        MAIN_STREAM_MODE,
        NORMAL_DUALSTREAM,
        CUSTOM_DUALSTREAM,
        eDualStreamPresentationChannel
    }
}
