/*
 * Device kind passed when creating the service; Desktop is the only value.
 */
namespace VellaLix.Service
{
    public enum WinDeviceType
    {
        Desktop
    }
}
