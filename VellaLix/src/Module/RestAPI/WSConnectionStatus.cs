/*
 * What AccessChannel reports on each connection change, with this host's first IPv4 address or
 * 127.0.0.1.
 */
namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// 接入服务器连接状态
    /// </summary>
    public class WSConnectionStatus
    {
        public bool IsConnected;
        public WSError ErrorCode;
        public string LocalIP;
    }
}
