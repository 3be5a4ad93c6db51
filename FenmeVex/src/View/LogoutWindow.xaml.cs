/*
 * A confirmation dialog. Yes closes the window and then raises YesClicked for the caller to act
 * on; the close button only closes it and raises nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class LogoutWindow : Window
    {
        public delegate void delYesClicked();

        public event delYesClicked YesClicked;

        public LogoutWindow()
        {
            InitializeComponent();
        }

        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // With no subscriber, Yes only closes the window.
            if (YesClicked != null)
            {
                YesClicked();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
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
