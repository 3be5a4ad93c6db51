namespace WinRTCSDK
{
    /// <summary>
    /// A class with no members, so an instance carries nothing but its type.
    /// </summary>
    public class MediaDevErrorParamManaged
    {
    }
}
