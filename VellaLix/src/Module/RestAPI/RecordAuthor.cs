/*
 * Declares no members; onRestRecordAuthResult carries it as its payload.
 */
namespace VellaLix.Module.RestAPI
{
    public class RecordAuthor
    {
    }
}
