/*
 * Declares no members; onRestNetTestServerChanged carries it as its payload.
 */
namespace VellaLix.Module.RestAPI
{
    public class NetTestServer
    {
    }
}
