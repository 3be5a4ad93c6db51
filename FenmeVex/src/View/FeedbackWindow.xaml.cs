/*
 * Code-behind for a borderless feedback dialog: the title bar drags it, the close button dismisses
 * it, and the confirm button asks the FeedbackViewModel in DataContext to upload the log before
 * closing.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View {
    /// <summary>
    /// FeedbackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FeedbackWindow : Window {
        public FeedbackWindow() {
            InitializeComponent();
        }

        private void TitleBar_MouseMove(Object sender, MouseEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                DragMove();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void Yes_Button_Click(object sender, RoutedEventArgs e) {
            (this.DataContext as ViewModel.FeedbackViewModel).UploadLog();
            // The window closes only after UploadLog returns.
            Close();
        }
    }
}
