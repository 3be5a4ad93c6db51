/*
 * Reads call statistics from the service into the window's text blocks when the window is created
 * and each time Refresh is clicked. The Dump button asks the same service to save a dump. Closing
 * the window only hides it, so the instance can be shown again later.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WinRTCSDK;
using VellaLix.Service;

namespace FenmeVex.View
{
    /// <summary>
    /// Interaction logic for WindowStatistics.xaml
    /// </summary>
    public partial class WindowStatistics : Window
    {
        public WindowStatistics()
        {
            InitializeComponent();
            Refresh();
        }

        private void Refresh()
        {
            RTCSDKStatisticsManaged statInfo = new RTCSDKStatisticsManaged();
            // The service fills the object passed in, so it must be created before the call.
            NemoServiceFactory.getNemoService().getStatistics(statInfo);
            txtblk_staDBA.Text = statInfo.staDBA;
            txtblk_staETC.Text = statInfo.staETC;
            txtblk_staARX.Text = statInfo.staARX;
            txtblk_staATX.Text = statInfo.staATX;
            txtblk_staVRX.Text = statInfo.staVRX;
            txtblk_staVTX.Text = statInfo.staVTX;
            txtblk_staCARX.Text = statInfo.staCARX;
            txtblk_staCATX.Text = statInfo.staCATX;
            txtblk_staCVRX.Text = statInfo.staCVRX;
            txtblk_staCVTX.Text = statInfo.staCVTX;
            // The roster arrives as Base64 text, so it is decoded to bytes and then read as UTF-8.
            // Invalid Base64 throws a FormatException, which leaves Refresh and, on first load,
            // the constructor.
            byte[] bytes = System.Convert.FromBase64String(statInfo.staRoster);
            UTF8Encoding utf8Encoding = new UTF8Encoding(false);
            txtblk_staRoster.Text = utf8Encoding.GetString(bytes);
        }

        private void Btn_Refresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void Btn_Dump_Click(object sender, RoutedEventArgs e)
        {
            NemoServiceFactory.getNemoService().saveDump();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled and the window is hidden instead, so its state and controls
            // survive for reuse.
            this.Hide();
            e.Cancel = true;
        }
    }
}
