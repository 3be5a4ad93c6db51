/*
 * Code-behind for a hint window that asks whether to stop sharing content. It can be dragged by
 * its title bar, and its close button only dismisses it. Yes stops the send through the service,
 * then closes the send window and itself through the shared AppUIState instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace FenmeVex.View
{
    /// <summary>
    /// ExitContentHintWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExitContentHintWindow : System.Windows.Window
    {
        private static int DEFAULT_CLIENT_ID = 0;

        public ExitContentHintWindow()
        {
            InitializeComponent();
        }

        #region 鼠标拖动事件
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so it is checked first.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
        #endregion

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().CloseExitContentHintWindow();
        }

        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            // Stops sending for the current call before its windows close.
            VellaLix.Service.NemoServiceFactory.getNemoService().stopSendContent(AppUIState.getIntance().CallIndex, ExitContentHintWindow.DEFAULT_CLIENT_ID);
            AppUIState.getIntance().CloseContentSendWindow();
            AppUIState.getIntance().CloseExitContentHintWindow();
        }
    }
}
