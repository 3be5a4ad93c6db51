/*
 * Code-behind for a dialog whose Cancel and Yes buttons both just close the window; neither
 * handler sets a result or passes a choice back to the caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenmeVex.View
{
    /// <summary>
    /// ChooseScreenWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseScreenWindow : System.Windows.Window
    {
        public ChooseScreenWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 取消按钮，相当于关闭窗口
        /// </summary>
        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 是的按钮事件，相当于关闭窗口
        /// </summary>
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            // Same effect as Cancel: closes only.
            this.Close();
        }
    }
}
