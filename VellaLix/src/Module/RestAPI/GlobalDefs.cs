/*
 * Fallback server address that RestAPI and LocalStorage use when none is set.
 */
namespace VellaLix.Module.RestAPI
{
    public class GlobalDefs
    {
        /// <summary>
        /// 默认服务器地址（"主机:端口"），未设置服务器地址时使用
        /// </summary>
        public const string ServerHost = "127.0.0.1:8060";
    }
}
