/*
 * Shows a popup about a scheduled meeting, using the meeting content and message type that the
 * shared UI state must already hold when the window is built. The constructor formats the
 * meeting's time span, shows its title, and picks the window title and visible controls from the
 * message type. The join button stores scheduled-call flags in that same shared state and asks the
 * service for call URL info. The details button resets the main window. Closing the popup by any
 * path restores the main window's shadow.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WinRTCSDK;

namespace FenmeVex.View
{
    /// <summary>
    /// ScheduledMeetingReminderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ScheduledMeetingReminderWindow : Window
    {
		private bool mCurrentPasswordCorrect = false;

		private bool mNewPasswordCorrect = false;

		private bool mNewPasswordEnsureCorrect = false;


        //默认构造函数
        public ScheduledMeetingReminderWindow()
        {
            InitializeComponent();

            // Read once at construction, so later changes to the shared content do not refresh
            // this window.
            VellaLix.Module.RestAPI.ScheduleMeetingContent content = AppUIState.getIntance().ScheduleMeetingContent;

            // 填充数据
            DateTime startDatetime = ConvertIntDateTime(content.startTime);
            DateTime endDatetime = ConvertIntDateTime(content.endTime); 
            // The start is shown with its date and short time ('g') and the end with its time only
            // ('t'), both in the current culture, giving text such as "3/5/2024 9:00 AM - 10:00
            // AM" in en-US.
            String timeStr = startDatetime.GetDateTimeFormats('g')[0].ToString() + " - " + endDatetime.GetDateTimeFormats('t')[0].ToString();
            this.tbConferenceTime.Text = timeStr;

            this.tbConferenceTitle.Text = content.title;

            String title = string.Empty;
            // Invite, update and cancel messages hide the content block; a cancelled meeting also
            // hides the join button. Any other message type is treated as a reminder and shows the
            // content block.
            if(AppUIState.getIntance().ScheduledMeetingMsgType == VellaLix.Module.RestAPI.ScheduledMeetingMsgType.SCHEDULED_MEETING_MESSAGE_TYPE_INVITE)
            {
                title = (string)Application.Current.FindResource("meetingInviteTitle");
                this.tbConferenceContent.Visibility = Visibility.Collapsed;
            }
            else if(AppUIState.getIntance().ScheduledMeetingMsgType == VellaLix.Module.RestAPI.ScheduledMeetingMsgType.SCHEDULED_MEETING_MESSAGE_TYPE_UPDATE)
            {
                title = (string)Application.Current.FindResource("meetingUpdateTitle");
                this.tbConferenceContent.Visibility = Visibility.Collapsed;
            }
            else if (AppUIState.getIntance().ScheduledMeetingMsgType == VellaLix.Module.RestAPI.ScheduledMeetingMsgType.SCHEDULED_MEETING_MESSAGE_TYPE_CANCEL)
            {
                title = (string)Application.Current.FindResource("meetingCancelTitle");
                this.tbConferenceContent.Visibility = Visibility.Collapsed;
                this.IncallBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                title = (string)Application.Current.FindResource("meetingReminderTitle");
                this.tbConferenceContent.Visibility = Visibility.Visible;
            }

            // Sets both the window's own Title and the custom title bar text, so they always
            // match.
            Title = title;
            this.WindowTitle.Text = title;
        }

        // 时间转换
        private DateTime ConvertIntDateTime(double d)
        {
            DateTime time = System.DateTime.MinValue;
            // d is milliseconds since the Unix epoch. The offset is added to the epoch in UTC,
            // then the result is converted to local time. Example: d = 3,600,000 gives one hour
            // after UTC midnight on the epoch, shown in local time.
            time = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(d).ToLocalTime();

            return time;
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

       
        private void Window_Closed(object sender, EventArgs e)
        {
            AppUIState.getIntance().SetMainWindowShadow(1);

            this.Close();
        }

        // 查看详情
        private void Detail_Button_Click(object sender, RoutedEventArgs e)
        {
            // Resets the main window before closing this popup.
            AppUIState.getIntance().ResetMainWindow();
            this.Close(); 
        }

        // 立即会议
        private void Incall_Button_Click(object sender, RoutedEventArgs e)
        {
            String conferenceNumber = AppUIState.getIntance().ScheduleMeetingContent.conferenceNumber;
            String scheduleId = AppUIState.getIntance().ScheduleMeetingContent.id;

            // Both the conference number and the schedule id must be non-empty; otherwise the
            // button only closes the popup and starts no call.
            if (conferenceNumber != null && conferenceNumber != String.Empty
                && scheduleId != null && scheduleId != String.Empty)
            {
                // The scheduled-meeting flag, id, call type and session mode are all set before
                // the service request, so they are already in place when that request goes out.
                AppUIState.getIntance().IsScheduledMeeetingControl = true;

                AppUIState.getIntance().ScheduledMeeetingId = scheduleId;

                AppUIState.getIntance().CallType = UIDialType.AudioVideo;

                AppUIState.getIntance().CallSessionMode = UICallSessionMode.CallOnly;

                VellaLix.Service.NemoServiceFactory.getNemoService().restGetCallUrlInfo(conferenceNumber);
            }

            this.Close();
        }
		
        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
