/*
 * One dialog serves several actions on a meeting number held in the shared ConferenceCallRecord.
 * Init must run first: it sets the title and button text, and for hosting it prefills the user's
 * own cloud meeting number. OK then either runs one of the record's call commands and closes, or,
 * for sharing, hands the number to AppUIState and opens the sharing mode window under the same
 * owner. Every close path goes through AppUIState.CloseConferenceOperationsWindow.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FenmeVex.ViewModel;

namespace FenmeVex.View
{
    /// <summary>
    /// Join (ADD), host (HOST) or share into (SHARE) the meeting whose number is typed in.
    /// </summary>
    public partial class ConferenceOperationsWindow : Window
    {
        /// <summary>
        /// Set only by Init; until Init runs it holds the enum's default value, and OK acts on that
        /// value.
        /// </summary>
        private CONF_POPWIN_TYPE mType;

        public ConferenceOperationsWindow()
        {
            InitializeComponent();
            DataContext = ConferenceCallRecord.GetInstance();
        }

        public void Init(CONF_POPWIN_TYPE type)
        {
            mType = type;
            switch (type)
            {
                case CONF_POPWIN_TYPE.ADD:
                    tbTitle.Text = "Join a meeting";
                    BtnOk.Content = "Join";
                    break;
                case CONF_POPWIN_TYPE.HOST:
                    tbTitle.Text = "Host a meeting";
                    BtnOk.Content = "Host";
                    // The user's own cloud meeting number is copied into the record's dial number
                    // before the host command runs.
                    ConferenceCallRecord.GetInstance().NumberByDial = ConferenceCallRecord.GetInstance().MyCloudMeetingNumber;
                    break;
                case CONF_POPWIN_TYPE.SHARE:
                    tbTitle.Text = (string)Application.Current.FindResource("shareContent");
                    BtnOk.Content = "Share";
                    break;
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            ConferenceCallRecord record = ConferenceCallRecord.GetInstance();
            switch (mType)
            {
                case CONF_POPWIN_TYPE.ADD:
                    record.CallByDial.Execute(null);
                    AppUIState.getIntance().CloseConferenceOperationsWindow();
                    break;
                case CONF_POPWIN_TYPE.HOST:
                    record.CallByList.Execute(null);
                    AppUIState.getIntance().CloseConferenceOperationsWindow();
                    break;
                case CONF_POPWIN_TYPE.SHARE:
                    // The sharing mode window dials the number as a content-only or media-only call.
                    AppUIState.getIntance().ContentOnlyConnectNum = record.NumberByDial;
                    // The owner is read before this window closes, so the new window can be given
                    // the same owner afterwards.
                    Window owner = Owner;
                    AppUIState.getIntance().CloseConferenceOperationsWindow();
                    // Dims the main window to 0.9 while the sharing mode window is open over it.
                    AppUIState.getIntance().SetMainWindowShadow(0.9);
                    ChooseSharingModeWindow window = new ChooseSharingModeWindow();
                    window.Owner = owner;
                    window.Show();
                    break;
            }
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
            AppUIState.getIntance().CloseConferenceOperationsWindow();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Runs on any close, not only the title bar button, so AppUIState hears of every
            // close.
            AppUIState.getIntance().CloseConferenceOperationsWindow();
        }
    }
}
