/*
 * A draggable guide window with a close button. However it closes, it sets the main window's
 * shadow back to 1.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class EnterpriseGuideWindow : Window
    {
        public EnterpriseGuideWindow()
        {
            InitializeComponent();
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AppUIState.getIntance().SetMainWindowShadow(1);
        }

        /// <summary>
        /// Dragging starts only while the left button is held during a move.
        /// </summary>
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
