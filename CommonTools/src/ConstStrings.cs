namespace CommonTools
{
    /// <summary>
    /// Addresses of the speech platform's client API, built from the update address setting.
    /// </summary>
    public static class ConstStrings
    {
        public const string clientRoute = "/asrServer/client/";

        /// <summary>
        /// 客户端接口地址，以"/"结尾
        /// </summary>
        public static string getClientUrl()
        {
            return LicenseControl.licenseUrlHead + GetConfigHelper.GetUpdateAdressSetting() + clientRoute;
        }
    }
}
