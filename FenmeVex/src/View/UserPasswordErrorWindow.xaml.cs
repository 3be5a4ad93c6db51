/*
 * Code-behind for an error window whose text comes entirely from its XAML. The user can drag it by
 * its custom title bar, and it closes on either the close or the confirm button. The caller
 * decides whether to open it with Show or ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// UserPasswordErrorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserPasswordErrorWindow : Window
    {
        public UserPasswordErrorWindow()
        {
            InitializeComponent();
        }

        // 顶部
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws when the left button is up, so this check must stay.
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
