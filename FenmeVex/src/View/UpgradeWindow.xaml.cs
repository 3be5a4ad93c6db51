/*
 * Code-behind for an upgrade dialog that hands the download work to its UpgradeViewModel.
 * ShowWindow resets the view model with init and then opens the window modally. The upgrade button
 * starts a download into the user's temp folder. Closing or confirming reads the shared
 * MandatoryUpgrade flag. When it is set, the whole application shuts down; otherwise the view
 * model is stopped and the window is only hidden, so the same instance can be shown again through
 * ShowWindow.
 */
using FenmeVex.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// UpgradeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UpgradeWindow : Window
    {
        public UpgradeWindow()
        {
            InitializeComponent();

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

            // With a mandatory upgrade, dismissing the dialog ends the application instead of
            // returning to it.
            if (AppUIState.getIntance().MandatoryUpgrade)
            {
                Application.Current.Shutdown();
            }
            else
            {
                hideWindow();
            }
        }

        /// <summary>
        /// 点击确定按钮关闭对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {

            if (AppUIState.getIntance().MandatoryUpgrade)
            {
                Application.Current.Shutdown();
            }
            else
            {
                hideWindow();
            }
        }
        /// <summary>
        /// 升级按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upgrade_Click(object sender, RoutedEventArgs e)
        {
            // GetTempPath gives the current user's temp folder, and that folder is passed as the
            // download target.
            string path = System.IO.Path.GetTempPath();

            ((UpgradeViewModel)this.DataContext).startDownload(path);
        }
        private void hideWindow()
        {
            ((UpgradeViewModel)this.DataContext).stop();
            // Hide rather than Close keeps the instance reusable, because a closed WPF window
            // cannot be shown again.
            this.Hide();
        }

        public void ShowWindow()
        {
           
            //初始化
            ((UpgradeViewModel)this.DataContext).init();
            // init runs first, so the view model is reset before the window appears and the modal
            // loop starts.
            ShowDialog();  
        }

    }
}
