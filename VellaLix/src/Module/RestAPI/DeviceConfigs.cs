/*
 * Declares no members, so pushed deviceConfig content deserializes into an empty object.
 */
namespace VellaLix.Module.RestAPI
{
    public class DeviceConfigs
    {
    }
}
