/*
 * An enum with no named values; AccessChannel casts pushed integer ops straight into it.
 */
namespace VellaLix.Module.RestAPI
{
    public enum DeviceUpdateOp
    {
    }
}
