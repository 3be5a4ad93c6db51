/*
 * A hint shown when sending content fails. Confirming it or closing it stops the current call's
 * dual stream through the service, then asks AppUIState to close the hint.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VellaLix.Service;
using WinRTCSDK;

namespace FenmeVex.View
{
    public partial class ContentSendFailHintWindow : Window
    {
        public ContentSendFailHintWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The failed stream is stopped before the hint closes.
        /// </summary>
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            NemoServiceFactory.getNemoService().dualStreamStop(AppUIState.getIntance().CallIndex, DualStreamModeManaged.SELF_ONLY_MODE, DualStreamTypeManaged.MAIN_STREAM_MODE);
            AppUIState.getIntance().CloseContentSendFailHintWindow();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            // The close button takes the same path as Yes, so either button stops the stream.
            Yes_Button_Click(sender, e);
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
