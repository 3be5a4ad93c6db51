/*
 * Declares a storage record type that has no fields or members.
 */
namespace VellaLix.Service.Types
{
    public class DBScheduleInfo
    {
    }
}
