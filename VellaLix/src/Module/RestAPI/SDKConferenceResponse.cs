/*
 * Declares no members; onRestSDKConferenceResponse carries it as its payload.
 */
namespace VellaLix.Module.RestAPI
{
    public class SDKConferenceResponse
    {
    }
}
