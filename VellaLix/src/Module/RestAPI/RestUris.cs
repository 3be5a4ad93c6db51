/*
 * A class that declares no members and so holds no data.
 */
namespace VellaLix.Module.RestAPI
{
    public class RestUris
    {
    }
}
