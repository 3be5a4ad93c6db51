/*
 * Kept by RestAPI.login; its securityKey then rides on each later request.
 */
namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// 登录返回
    /// </summary>
    public class LoginResponse
    {
        public string securityKey;
        public bool isEnterprise;
        public UserProfile userProfile;
    }
}
