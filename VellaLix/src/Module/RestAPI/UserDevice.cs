/*
 * Declares no members, so device lists and pushed devices deserialize into empty objects.
 */
namespace VellaLix.Module.RestAPI
{
    public class UserDevice
    {
    }
}
