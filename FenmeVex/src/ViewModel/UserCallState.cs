/*
 * Outcome states of an outgoing user call, fixed at zero to four by explicit values.
 */
using FenmeVex.ViewModel;
using WinRTCSDK;
using System.Windows;
using System.Windows.Threading;

namespace FenmeVex.ViewModel
{
    public enum UserCallState
    {
        CallStateInit = 0,
        CallStateOutCalling = 1,    // 出呼
        CallStateSucceed = 2,       // 成功
        CAllStateFailToGetUrl = 3,  // 获取地址失败
        CallStatrFailure = 4        // 失败
    }
}
