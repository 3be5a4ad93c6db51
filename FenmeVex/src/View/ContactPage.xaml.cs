/*
 * Code-behind for the contact page that passes user actions to the ContactPageViewModel held in
 * DataContext. Every handler casts DataContext to that type, so a DataContext of any other type
 * makes the cast throw. The back panel turns the cursor into a hand and, when clicked, clears the
 * selected group name and then refreshes the display from devices.
 */
using log4net;
using FenmeVex.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace FenmeVex.View
{
    public partial class ContactPage : Page
    {
        private static ILog log = LogManager.GetLogger(typeof(ContactPage).Name);

        public ContactPage()
        {
            InitializeComponent();
           
            // Passing false means the click handler does not run if a child element has already
            // marked MouseDown as handled.
            BackStackPanel.AddHandler(MouseDownEvent, new MouseButtonEventHandler(OnMouseClick), false);
            BackStackPanel.MouseEnter += new System.Windows.Input.MouseEventHandler(OnMouseEnter);
            BackStackPanel.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);
        }

        private void OnMouseClick(object sender, MouseButtonEventArgs e)
        {
            ((ContactPageViewModel)DataContext).SeletedGroupName = string.Empty;

            ((ContactPageViewModel)DataContext).updateDisplayFromDevices();
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void listItem_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // The clicked button's data item is looked up in deviceListBox to get its position; an
            // item not in the list gives −1.
            int lDevicePos = this.deviceListBox.Items.IndexOf(b.DataContext);
            // The shared UI state is switched to call-only before the view model starts the call.
            AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;
            ((ContactPageViewModel)DataContext).makeCall(lDevicePos);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox.SelectedIndex == -1)
            {
                return;
            }
            ((ContactPageViewModel)DataContext).updateGroupShowList(listBox.SelectedIndex);
            // Clearing the selection lets the same entry be clicked again. It also raises
            // SelectionChanged a second time, and the −1 check above returns early on that call.
            listBox.SelectedIndex = -1;
        }

        private void Window_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            log.Info("sender " + sender.ToString() + " event " + e);
            defaultFocusElement.Focus();
        }
    }
}
