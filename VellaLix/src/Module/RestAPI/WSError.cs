/*
 * Why the access channel went down: None, a server kickout, or a login timeout.
 */
namespace VellaLix.Module.RestAPI
{
    public enum WSError
    {
        None,
        LoginTimeout,
        TickOut
    }
}
