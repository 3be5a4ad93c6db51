/*
 * Declares no members; onRestSDKUserResponse carries it as its payload.
 */
namespace VellaLix.Module.RestAPI
{
    public class SDKUserResponse
    {
    }
}
