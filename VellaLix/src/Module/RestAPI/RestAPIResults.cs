namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// Result of a REST call: Success, or the error the server or the network gave.
    /// </summary>
    public enum RestAPIResults
    {
        Success = 0,
        RAIL_NOTIFY_400,                        // 请求错误，如账号或密码错误
        RAIL_EINVALIDCRED,                      // 凭据无效
        RAIL_NOTIFY_404,                        // 号码、资源不存在
        RAIL_NOTIFY_EINVALID_ISP_OPERATE_NO,    // 2018：非企业用户
        RAIL_NOTIFY_ENOSERVICESETTING,          // 4103：未开通服务
        RAIL_NOTIFY_ENOWORKGROUP,               // 4104：无工作组
        RAIL_FAIL_VERSION,                      // 客户端版本过低
        RAIL_FAIL_NETWORK                       // 无法连接服务器
    }
}
