namespace WinRTCSDK
{
    /// <summary>
    /// Six modes numbered 0 to 5 in declaration order, with SELF_ONLY_MODE as the default zero
    /// value.
    /// </summary>
    public enum DualStreamModeManaged
    {
        SELF_ONLY_MODE,
        eDualStreamModeSend,
        eDualStreamAndContentAudioSend,
        UNREGISTERED_DSOUTCALL_WITH_KEY,
        Receive,
        SendAndReceive
    }
}
