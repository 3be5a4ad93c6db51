/*
 * Shows one audio-video call and feeds its events into a CallSessionViewModel that serves as the
 * DataContext. The call handlers update the view model's number, title and State. A State change
 * redraws the status text and password panel through showState. Layout events rebuild a collection
 * bound to icLayout. Toolbar buttons write mute flags into the shared ConferenceCallRecord and
 * swap their paired buttons, and a one-second timer counts call time from StartTimer until the
 * window closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using log4net;
using FenmeVex.ViewModel;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using WinRTCSDK;

namespace FenmeVex.View
{
    /// <summary>
    /// The audio-video call: its state, the participants' video layout, the toolbar, the call
    /// timer and the share menu over the screens.
    /// </summary>
    public partial class CallSessionWindow : Window
    {
        private static ILog log = LogManager.GetLogger(typeof(CallSessionWindow).Name);

        private readonly CallSessionViewModel mViewModel = new CallSessionViewModel();
        private readonly ObservableCollection<object> mLayout = new ObservableCollection<object>();
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so its handler may set tbCallTime directly.
        /// </summary>
        private readonly DispatcherTimer mCallTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private DateTime mConnectedAt;

        public CallSessionWindow()
        {
            InitializeComponent();
            mViewModel.Window = this;
            DataContext = mViewModel;
            icLayout.ItemsSource = mLayout;
            // Elapsed time since StartTimer; the backslashes escape the colons, which TimeSpan
            // custom formats need. Example: 3725 seconds shows "01:02:05". hh holds only the hours
            // within a day, so days are dropped.
            mCallTimer.Tick += (sender, e) => tbCallTime.Text = (DateTime.Now - mConnectedAt).ToString(@"hh\:mm\:ss");
            // Only State changes redraw; the other properties reach the view through bindings.
            mViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "State")
                {
                    showState();
                }
            };
            // Draws the initial state, since no change event has fired yet.
            showState();
        }

        private void showState()
        {
            // The password panel appears only in eCallRequirePassword and is hidden in every other
            // state.
            spPassword.Visibility = mViewModel.State == CallSessionState.eCallRequirePassword ? Visibility.Visible : Visibility.Collapsed;
            switch (mViewModel.State)
            {
                case CallSessionState.eCalling:
                    tbStatus.Text = "Calling " + mViewModel.Title + "...";
                    break;
                case CallSessionState.eCallFailure:
                // Both failure states show the view model's ErrorString.
                case CallSessionState.eCallLongInfoFailure:
                    tbStatus.Text = mViewModel.ErrorString;
                    break;
                default:
                    tbStatus.Text = string.Empty;
                    break;
            }
        }

        public void onCalling(int callIndex, DeviceInfo target)
        {
            // A null target marks the call failed and leaves CallIndex as it was.
            if (target == null)
            {
                mViewModel.State = CallSessionState.eCallFailure;
                return;
            }
            AppUIState.getIntance().CallIndex = callIndex;
            mViewModel.UserDisplayName = target.DisplayName;
            mViewModel.UserNumber = target.Number;
            mViewModel.Title = string.Format("{0}({1})", target.DisplayName, target.Number);
            mViewModel.DeviceType = target.Type;
            // State is set after Title, so the "Calling …" text built in showState already carries
            // the new name, for example "Room(1001)".
            mViewModel.State = CallSessionState.eCalling;
        }

        public void onCallConnected(int callIndex, string vcNumber)
        {
            // A new number asks for its display name, which onCallUrlInfo brings.
            if (!string.IsNullOrEmpty(vcNumber) && mViewModel.UserNumber != vcNumber)
            {
                mViewModel.UserNumber = vcNumber;
                NemoServiceFactory.getNemoService().restGetCallUrlInfo(vcNumber);
            }
            AppUIState.getIntance().CallIndex = callIndex;
            mViewModel.State = CallSessionState.eCallConnected;
        }

        public void onCallUrlInfo(CallUrlInfoResponse info, RestAPIResults err)
        {
            // A null response or display name is only logged, and the title keeps its earlier
            // text.
            if (info == null || info.displayName == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                return;
            }
            mViewModel.UserDisplayName = info.displayName;
            // Uses the stored number, which onCallConnected may just have replaced.
            mViewModel.Title = string.Format("{0}({1})", info.displayName, mViewModel.UserNumber);
        }

        public void onVideoLayoutChanged(LayoutChangedInfoManaged info)
        {
            // Each change replaces the whole layout.
            mLayout.Clear();
            // A null layout list counts as empty, so the view is cleared.
            foreach (SDKLayoutInfoManaged entry in info.layoutInfos ?? new SDKLayoutInfoManaged[0])
            {
                // WPF binds properties, and the SDK's layout entry holds fields.
                mLayout.Add(new { entry.remoteName, entry.remoteAlias });
            }
        }

        public void InitClearLayout()
        {
            mLayout.Clear();
        }

        public void onRecordingStateChanged(RecordStateChangedManaged info)
        {
            // This handler, onRecordingStateNotification and RecordControl all drive one
            // indicator, and whichever runs last decides it.
            tbRecording.Visibility = info.isRecorded ? Visibility.Visible : Visibility.Collapsed;
        }

        public void onRecordingStateNotification(RecordStateNotifyManaged info)
        {
            tbRecording.Visibility = info.isStart ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The access server started or stopped the meeting's recording.
        /// </summary>
        public void RecordControl(bool isStart)
        {
            tbRecording.Visibility = isStart ? Visibility.Visible : Visibility.Collapsed;
        }

        public void onCallEventReport(CallEventReportInfoManaged info)
        {
            log.Info("onCallEventReport " + info.callEventType + " " + info.eventContent);
        }

        public void onConfMgmtStateChanged(ConfMgmtInfoManaged info)
        {
            log.Info("onConfMgmtStateChanged " + info.operation);
        }

        public void onRestRecordAuthResult(RecordAuthor recordAuthor, RestAPIResults result)
        {
            log.Info("onRestRecordAuthResult " + result);
        }

        public void onRestChargeStorageResult(ChargeStorage chargeStorage, RestAPIResults result)
        {
            log.Info("onRestChargeStorageResult " + result);
        }

        /// <summary>
        /// The host lowered this participant's hand.
        /// </summary>
        public void HandsDown()
        {
            BtnHandsUp.Visibility = Visibility.Visible;
            BtnHandsDown.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// True while the camera sends video.
        /// </summary>
        public bool GetCameraStatus()
        {
            // The record stores video mute, so camera on is its negation.
            return !ConferenceCallRecord.GetInstance().InCallVideoMute;
        }

        public void ShowToolBar()
        {
            spToolBar.Visibility = Visibility.Visible;
            // Exactly one of the two camera buttons is visible, chosen from the recorded state.
            bool cameraOn = GetCameraStatus();
            BtnCloseCamera.Visibility = cameraOn ? Visibility.Visible : Visibility.Collapsed;
            BtnOpenCamera.Visibility = cameraOn ? Visibility.Collapsed : Visibility.Visible;
        }

        public void StartTimer()
        {
            // Calling this again restarts the count from zero.
            mConnectedAt = DateTime.Now;
            mCallTimer.Start();
        }

        public void MinimizeWindow()
        {
            WindowState = WindowState.Minimized;
        }

        public void NormalWindow()
        {
            // Show comes first so a hidden window appears before it is restored; Activate then
            // brings it to the front.
            Show();
            WindowState = WindowState.Normal;
            Activate();
        }

        public void SetWindowEnableStatus(bool isEnable)
        {
            // Disabling the window also disables every control inside it.
            IsEnabled = isEnable;
        }

        public void DisableSharingStatus()
        {
            BtnShare.IsEnabled = false;
        }

        public void EnableSharingStatus()
        {
            BtnShare.IsEnabled = true;
        }

        private void lbScreens_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resetting SelectedIndex to -1 below raises this event again, and the check ignores
            // that second call.
            if (lbScreens.SelectedIndex >= 0)
            {
                // BtnShare is unchecked whichever entry is picked.
                BtnShare.IsChecked = false;
                // The last entry, other video, shares a camera or a media URL.
                if (lbScreens.SelectedIndex == lbScreens.Items.Count - 1)
                {
                    AppUIState.getIntance().OpenSharingCameraSettingWindow();
                }
                else
                {
                    // Other entries pass their list position, which SharingMode reads as the
                    // screen index.
                    mViewModel.shareContentExecute(lbScreens.SelectedIndex);
                }
                // Clearing the selection lets the same entry be picked again and still raise the
                // event.
                lbScreens.SelectedIndex = -1;
            }
        }

        private void BtnMuteMic_Click(object sender, RoutedEventArgs e)
        {
            // The mute flag lives in ConferenceCallRecord; these buttons only show its state.
            ConferenceCallRecord.GetInstance().InCallMicMute = true;
            BtnMuteMic.Visibility = Visibility.Collapsed;
            BtnUnMuteMic.Visibility = Visibility.Visible;
        }

        private void BtnUnMuteMic_Click(object sender, RoutedEventArgs e)
        {
            ConferenceCallRecord.GetInstance().InCallMicMute = false;
            BtnMuteMic.Visibility = Visibility.Visible;
            BtnUnMuteMic.Visibility = Visibility.Collapsed;
        }

        private void BtnCloseCamera_Click(object sender, RoutedEventArgs e)
        {
            ConferenceCallRecord.GetInstance().InCallVideoMute = true;
            // ShowToolBar reads the new flag back and shows the matching camera button.
            ShowToolBar();
        }

        private void BtnOpenCamera_Click(object sender, RoutedEventArgs e)
        {
            ConferenceCallRecord.GetInstance().InCallVideoMute = false;
            ShowToolBar();
        }

        private void BtnHandsUp_Click(object sender, RoutedEventArgs e)
        {
            // Raising a hand only swaps the buttons here; HandsDown swaps them back.
            BtnHandsUp.Visibility = Visibility.Collapsed;
            BtnHandsDown.Visibility = Visibility.Visible;
        }

        private void BtnHandsDown_Click(object sender, RoutedEventArgs e)
        {
            HandsDown();
        }

        private void BtnSetting_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenSettingWindow();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Runs on left-button-down, so DragMove's requirement is met.
            DragMove();
        }

        private void BtnMin_Click(object sender, RoutedEventArgs e)
        {
            MinimizeWindow();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // A running DispatcherTimer is kept alive by the dispatcher, so it is stopped to end
            // its ticks once the window is gone.
            mCallTimer.Stop();
        }
    }
}
