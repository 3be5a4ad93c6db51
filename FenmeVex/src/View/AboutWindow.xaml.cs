/*
 * Borderless about box: its close button shuts it, and dragging the title bar with the left button
 * held moves the window.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
