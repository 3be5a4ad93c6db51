/*
 * Shows the playback progress of a media file being shared and lets the user stop the share. Stop
 * and close both stop the current call's dual stream, then ask AppUIState to close the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VellaLix.Service;
using WinRTCSDK;

namespace FenmeVex.View
{
    public partial class MediaFileShareWindow : Window
    {
        public MediaFileShareWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows how far the shared media file has played.
        /// </summary>
        public void onMediaFileEvent(MediaFileEventArgMananged arg)
        {
            // Position and duration arrive in milliseconds; for example 65000 of 185000 shows as
            // 01:05 / 03:05. Only the minutes and seconds parts are shown, so an hour or more is
            // not displayed.
            tbProgress.Text = string.Format("{0:mm\\:ss} / {1:mm\\:ss}", TimeSpan.FromMilliseconds(arg.position), TimeSpan.FromMilliseconds(arg.duration));
        }

        private void BtnStopShare_Click(object sender, RoutedEventArgs e)
        {
            NemoServiceFactory.getNemoService().dualStreamStop(AppUIState.getIntance().CallIndex, DualStreamModeManaged.SELF_ONLY_MODE, DualStreamTypeManaged.MAIN_STREAM_MODE);
            AppUIState.getIntance().CloseShareMediaWindow();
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
