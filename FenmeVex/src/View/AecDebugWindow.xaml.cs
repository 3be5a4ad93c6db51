/*
 * Debug dialog whose check box turns the echo canceller's dumps on or off through AppUIState by
 * creating or deleting its config file. The title bar drags the window, and the close button shuts
 * it.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class AecDebugWindow : Window
    {
        public AecDebugWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The echo canceller records its dumps while its config file exists.
        /// </summary>
        private void cbAecDump_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate box counts as unchecked and
            // deletes the file.
            if (cbAecDump.IsChecked == true)
            {
                AppUIState.getIntance().CreateAecDebugConfigFile();
            }
            else
            {
                AppUIState.getIntance().DeleteAecDebugConfigFile();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is held, hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
