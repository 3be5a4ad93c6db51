/*
 * Window code for a dialog that the user can drag by its title bar and dismiss with either button.
 * Both buttons call Close, which raises Closed, so the main window's shadow is reset through the
 * shared AppUIState instance however the dialog is dismissed.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// Interaction logic for ScheduleFailedWindow.xaml
    /// </summary>
    public partial class ScheduleFailedWindow : Window
    {
        private bool mCurrentPasswordCorrect = false;
        private bool mNewPasswordCorrect = false;
        private bool mNewPasswordEnsureCorrect = false;

        public ScheduleFailedWindow()
        {
            InitializeComponent();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove only works while the left mouse button is down, so the drag starts only
            // when it is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppUIState.getIntance().SetMainWindowShadow(1);
            this.Close();
        }

        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
