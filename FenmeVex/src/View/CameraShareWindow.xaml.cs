/*
 * A draggable window shown while a camera is shared. Its stop button and its close button both
 * stop the current call's dual stream through the service and then ask AppUIState to close the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VellaLix.Service;
using WinRTCSDK;

namespace FenmeVex.View
{
    public partial class CameraShareWindow : Window
    {
        public CameraShareWindow()
        {
            InitializeComponent();
        }

        private void BtnStopShare_Click(object sender, RoutedEventArgs e)
        {
            // The stream is stopped before the window closes, using the call index AppUIState
            // holds for the current call.
            NemoServiceFactory.getNemoService().dualStreamStop(AppUIState.getIntance().CallIndex, DualStreamModeManaged.SELF_ONLY_MODE, DualStreamTypeManaged.MAIN_STREAM_MODE);
            AppUIState.getIntance().CloseShareCameraWindow();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            BtnStopShare_Click(sender, e);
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
