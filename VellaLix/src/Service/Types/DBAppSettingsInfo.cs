/*
 * Per-user record of the chosen audio input, audio output and video input device ids.
 */
namespace VellaLix.Service.Types
{
    /// <summary>
    /// 用户选择的设备
    /// </summary>
    public class DBAppSettingsInfo
    {
        public string userId;
        public string audioInID;
        public string audioOutID;
        public string videoInID;
    }
}
