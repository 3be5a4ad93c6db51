/*
 * Reports, as an integer, which microphone in an array is currently selected as best.
 */
namespace WinRTCSDK
{
    public class MicArrayBestMicInfoManaged
    {
		public int bestMic;
    }
}
