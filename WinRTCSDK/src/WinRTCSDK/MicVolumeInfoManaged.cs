/*
 * Carries a microphone volume level in decibels, as a float.
 */
namespace WinRTCSDK
{
    public class MicVolumeInfoManaged
    {
    public float volumeDB;
    }
}
