namespace WinRTCSDK
{
    /// <summary>
    /// Three device kinds numbered 0 to 2 in declaration order, with AUDIO_INPUT as the default
    /// zero value.
    /// </summary>
    public enum MediaDevTypeManaged
    {
        AUDIO_INPUT,
        AUDIO_OUTPUT,
        VIDEO_INPUT
    }
}
