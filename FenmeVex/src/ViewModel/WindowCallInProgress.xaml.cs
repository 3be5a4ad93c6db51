/*
 * Defines the three display states of the in-call message: hidden, shown, or shown with its longer
 * information.
 */
using System.Windows;
using System.Windows.Controls;
using FenmeVex.ViewModel;
using System.Windows.Media.Animation;
using FenmeVex.Command;
using FenmeVex.Common;
using WinRTCSDK;
using VellaLix.Service;

namespace FenmeVex.ViewModel
{
    /// <summary>
    /// Implicitly numbered 0 to 2 in declaration order.
    /// </summary>
    public enum MsgIncallShowState
    {
        /// <summary>
        /// Being first, this is the enum's default value of zero.
        /// </summary>
        MsgIncallHide,
        MsgIncallShow,
        MsgIncallLongInfoShow
    }
}
