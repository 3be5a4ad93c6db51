/*
 * Lists the stages of a call session, from init through password entry, calling, dropping,
 * failures and connection. No values are set, so the members count up from zero.
 */
using FenmeVex;
using System.Windows.Threading;
using WinRTCSDK;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation.Provider;
using FenmeVex.View;
using VellaLix.Service;

namespace FenmeVex.ViewModel
{
    public enum CallSessionState
    {
        eCallInit,
        /*  输入密码 */
        eCallRequirePassword,

        /* 呼叫中 */
        eCalling,

        /* 挂断中 */
        eDropping,

        /* 呼叫失败 */
        eCallFailure,

        /* 呼叫失败长时间才连上 */
        eCallLongInfoFailure,

        /* 呼叫已经连接 */
        eCallConnected,

        /* 会议纪要界面 */
        eCallInContentRecv
    }
}
