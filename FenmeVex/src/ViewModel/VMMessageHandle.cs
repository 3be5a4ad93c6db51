/*
 * Declares three view-model enums: upgrade progress, login outcome, and the kind of device or
 * contact. None of them holds logic.
 */
using System.Windows;
using FenmeVex.Command;
using FenmeVex.View;
using System.Security.Cryptography;
using System.Windows.Threading;
using WinRTCSDK;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using VellaLix.Service;

namespace FenmeVex.ViewModel
{
    /// <summary>
    /// E_INIT is set to zero and the rest follow in order, up to E_COMPLETED at five.
    /// </summary>
    public enum UpgradeState
    {
        E_INIT = 0,         // 初始化
        E_HAS_NEW_VERSOIN,  // 有新版本，可选升级
        E_MANDATORY_UPGRADE,// 强制升级
        E_DOWNLOADING,      // 下载升级包
        E_FAILURE,          // 升级失败
        E_COMPLETED         // 升级成功
    }

    public enum ELoginState
    {
        E_LOGIN_INIT,
        E_LOGIN_LOGING,
        E_LOGIN_SUCCUSS,
        E_LOGIN_FAIL_USER_PASSWORD,
        E_LOGIN_FAIL_NOT_ENTERPRISE,
        E_LOGIN_FAIL_UNKNOWN
    }

    /// <summary>
    /// No values are set, so EDTNemo is 0 and EDTMCU is 8. Inserting a member shifts every later
    /// value.
    /// </summary>
    public enum EDeviceType
    {
        EDTNemo,                /*< Nemo终端类型 */
        EDTCloudMeetingRoom,    /*< 一体机终端类型 */
        EDTGroup,               /*< 群组 */
        EDTH323,                /*< H.323终端类型 */
        EDTBRUCE,               /*< 即时视频大眼睛 */
        EDTTVBOX,
        EDTUnknown,             /*< 未知 */
        EDTCLOUDCONTACT,        /*< 云通讯录联系人 */
        EDTMCU                  /*< MCU */
    }
}
