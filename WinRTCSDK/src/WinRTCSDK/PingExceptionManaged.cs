/*
 * Wraps the PingErrorManaged value that describes why a ping failed.
 */
namespace WinRTCSDK
{
    public class PingExceptionManaged
    {
        public PingErrorManaged pingError;                  //!< Ping的错误类型
    }
}
