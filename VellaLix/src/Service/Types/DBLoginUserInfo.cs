/*
 * A previously logged-in user with a stored password, save and auto-login flags, and a date.
 */
namespace VellaLix.Service.Types
{
    /// <summary>
    /// 登录过的用户
    /// </summary>
    public class DBLoginUserInfo
    {
        public string userID;
        public string password;             // 已加密
        public bool storePassword;
        public bool autoLogin;
        public long date;
    }
}
