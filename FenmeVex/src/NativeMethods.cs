using System;
using System.Runtime.InteropServices;

namespace FenmeVex{
    internal class NativeMethods{
        #region Pinvoke

        [DllImport("user32")]
        public static extern IntPtr SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32")]
        public static extern bool OpenIcon(IntPtr hWnd);

        #endregion


        /// <summary>
        /// Restores a minimized window with OpenIcon, then shows it. Its return value is
        /// ShowWindow's, which is TRUE when the window was previously visible, not a success flag.
        /// </summary>
        public static bool ShowMainWindow(IntPtr hWnd){
            OpenIcon(hWnd);
            // 9 is SW_RESTORE: activate and show at the original size and position.
            return ShowWindow(hWnd, 9);
            //该函数的第2个参数表示以什么样的方式显示主窗口。
            //它所能取的值如下表所示：
            //SW_SHOW			    //以正常尺寸激活并显示窗口。
            //SW_SHOWDEFAULT		//根据程序启动时传入的参数来设置显示状态（然后程序可以再更改状态）：SW_HIDE,SW_SHOW,SW_MAXIMIZE,SW_MINIMIZE
            //SW_HIDE			    //隐藏窗口并激活其它窗口。
            //SW_SHOWMAXIMIZED      //激活窗口并将它最大化。
            //SW_SHOWMINIMIZED      //激活图标（Icon）并以图标方式显示窗口。
            //SW_SHOWMINNOACTIVE    //以图标方式显示窗口，且不激活窗口。
            //SW_SHOWNA			    //以当前状态显示一个窗口，并不激活窗口（Z序不变）。
            //SW_SHOWNOACTIVATE     //以窗口最近一次的大小和状态显示窗口。但不激活窗口（Z序不变）。
            //SW_SHOWNORMAL		    //以正常尺寸激活并显示窗口。
            //SW_RESTORE		    //以原先的尺寸和位置筷子那个激活和显示窗口。
            //SW_MINIMIZE		    //使窗口最小化，并激活Z序下一级的窗口。
        }
    }
}
