/*
 * Code-behind for a dialog that draws its own title bar. Dragging that title bar moves the window,
 * and the close and confirm buttons simply close it. The relogin button first asks the login
 * window's view model to log in again and then closes. The relogin path expects the shared UI
 * state to hold a login window whose DataContext is a LoginViewModel; otherwise the cast throws.
 */
using FenmeVex.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// KickoutDialog.xaml 的交互逻辑
    /// </summary>
    public partial class KickoutDialog : Window
    {
        public KickoutDialog()
        {
            InitializeComponent();
        }
        // 顶部
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so the button state is checked
            // first.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// 主窗体的关闭按钮对应的事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 点击确定按钮关闭对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 点击重登录按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Relogin_Button_Click(object sender, RoutedEventArgs e)
        {
            ((LoginViewModel)AppUIState.getIntance().LoginWindow.DataContext).reLogin();
            // Closing comes after reLogin, so if the cast or the call throws, the dialog stays
            // open.
            this.Close();
        }


    }
}
