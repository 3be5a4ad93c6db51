/*
 * Code-behind for a modal error hint. The constructor writes the given text into tbErrorInfo and
 * then opens the window itself with ShowDialog. Constructing the window therefore blocks the
 * caller until the user closes it with the close or confirm button. By the time the constructor
 * returns the window is already closed, so calling Show or ShowDialog on the instance afterwards
 * throws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// UserLoginErrorHintWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserLoginErrorHintWindow : Window
    {
        public UserLoginErrorHintWindow(string errorInfo)
        {
            InitializeComponent();

            // This must follow InitializeComponent, because tbErrorInfo is created by it.
            SetHintInfo(errorInfo);
        }

        /// <summary>
        /// 显示错误提示代码的错误信息弹框
        /// </summary>
        /// <param name="errorInfo"></param>
        private void SetHintInfo(string errorInfo)
        {
            tbErrorInfo.Text = errorInfo;
            // Because ShowDialog runs inside the constructor, `new` returns only after the dialog
            // has closed.
            this.ShowDialog();
        }

        // 顶部
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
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
    }
}
