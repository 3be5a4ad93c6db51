namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// The REST client.
    /// </summary>
    public class RestAPI
    {
        /// <summary>
        /// 登录信息，登录成功后有效
        /// </summary>
        public LoginResponse loginData;
    }
}
