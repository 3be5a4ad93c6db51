namespace WinRTCSDK
{
    /// <summary>
    /// Pairs a device type with a device event, and a new instance starts at AUDIO_INPUT and
    /// MEDIA_DEV_ADDED.
    /// </summary>
    public class MediaDevEventParamManaged
    {
        public MediaDevTypeManaged devType;
        public MediaDevEventManaged devEvent;
    }
}
