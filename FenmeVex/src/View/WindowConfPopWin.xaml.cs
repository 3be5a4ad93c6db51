using System;
using System.Windows;
using System.Windows.Controls;
using FenmeVex.ViewModel;
using System.Windows.Interop;

namespace FenmeVex.View
{
    /// <summary>
    /// Type of the conference pop-up window.
    /// </summary>
    public enum CONF_POPWIN_TYPE
    {
        /// <summary>
        /// Only ADD is numbered; HOST and SHARE follow as 1 and 2, so inserting a member shifts
        /// them.
        /// </summary>
        ADD = 0,
        HOST,
        SHARE
    }
}
