/*
 * Lets the user choose between two sharing modes. Each choice writes the call type into the shared
 * AppUIState singleton, asks the Nemo service for call URL info for the stored
 * ContentOnlyConnectNum, and closes the window, which then resets the main window's shadow.
 */
namespace FenmeVex.View {
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Input;
    using VellaLix.Service;

    /// <summary>
    /// ChooseSharingModeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseSharingModeWindow : Window {
        public ChooseSharingModeWindow() {
            this.InitializeComponent();
        }

        /// <summary>
        /// DragMove works only while the left button is pressed, so the check comes first.
        /// </summary>
        private void TitleBar_MouseMove(object sender, MouseEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                this.DragMove();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e) {

            this.Close();
        }

        private void Window_Closed(object sender, EventArgs e) {
            // Every way of closing ends here, so the main window shadow is reset to 1.0 whichever
            // button was used.
            AppUIState.getIntance().SetMainWindowShadow(1.0);
            this.Close();
        }

        /// <summary>
        /// Sets MediaOnly before requesting URL info for the shared connect number.
        /// </summary>
        private void shareMediaBtn_Click(object sender, RoutedEventArgs e) {
            AppUIState.getIntance().CallType = UIDialType.MediaOnly;
            string num = AppUIState.getIntance().ContentOnlyConnectNum;
            NemoServiceFactory.getNemoService().restGetCallUrlInfo(num);
            this.Close();
        }

        /// <summary>
        /// Same steps as the media button, but with ContentOnly as the call type.
        /// </summary>
        private void shareScreenBtn_Click(object sender, RoutedEventArgs e) {
            AppUIState.getIntance().CallType = UIDialType.ContentOnly;
            string num = AppUIState.getIntance().ContentOnlyConnectNum;
            NemoServiceFactory.getNemoService().restGetCallUrlInfo(num);
            this.Close();
        }
    }
}
