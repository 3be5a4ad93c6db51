/*
 * Code-behind for a dialog that can be dragged by its title bar and closed by its close, cancel or
 * yes button, none of which does anything beyond closing. Closing it sets the main window's shadow
 * back to 1 in the shared UI state.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
	/// <summary>
	/// NetErrorWindow.xaml 的交互逻辑
	/// </summary>
	public partial class NetErrorWindow : Window
	{
		public NetErrorWindow()
		{
			InitializeComponent();
		}

		private void TitleBar_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				this.DragMove();
			}
		}
		private void BtnMainClose_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}


		private void Window_Closed(object sender, EventArgs e)
		{
			AppUIState.getIntance().SetMainWindowShadow(1);

			this.Close();
		}

		private void Cancel_Button_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void Yes_Button_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
