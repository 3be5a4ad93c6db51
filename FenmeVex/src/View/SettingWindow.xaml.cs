/*
 * Lets the current user pick a microphone, speaker and camera, then applies and saves those
 * choices. Opening the window loads the user's saved settings through the service and fills the
 * three combo boxes from the service's device lists. Each list preselects the saved device where
 * it can. Selection handlers write the chosen device ID into the shared settings record, but only
 * after initial loading has finished. Confirming sends each non-empty ID to ChooseMediaDev and
 * writes the record back to the local database. Device-change notifications rebuild only the
 * affected list. A small converter at the end maps strings to Visibility.
 */
using log4net;
using FenmeVex.Model;
using VellaLix.Service;
using VellaLix.Service.Types;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WinRTCSDK;

namespace FenmeVex.View
{
    /// <summary>
    /// SettingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SettingWindow : Window
    {
        static ILog log = LogManager.GetLogger(typeof(SettingWindow).Name);
        
        /// <summary>
        /// Settings record shared by every method here. InitAppSettingsInfo replaces this initial
        /// instance with the stored one, the selection handlers and onMediaDeviceChanged change its
        /// device IDs, and SetAppSetting applies and saves it.
        /// </summary>
        private VellaLix.Service.Types.DBAppSettingsInfo mAppSettngsInfo = new VellaLix.Service.Types.DBAppSettingsInfo();
        /// <summary>
        /// Arrays as last returned by GetMediaDevList. The audio combos list their items in this
        /// same order, so a combo index is also an array index. The video combo can leave out one
        /// device, so its index is not.
        /// </summary>
        private MediaDevInfoManaged[] audioInDeviceList;
        private MediaDevInfoManaged[] audioOutDeviceList;
        private MediaDevInfoManaged[] videoInDeviceList;
        /// <summary>
        /// While true, the selection handlers return at once, so preselecting items in code during
        /// InitAppSettingsInfo does not overwrite the saved IDs. It is false outside that method,
        /// including during rebuilds started by onMediaDeviceChanged.
        /// </summary>
        private bool isInitSelectChanged = true;
        private String mUserId = string.Empty;

        public SettingWindow()
        {
            InitializeComponent();

            InitAppSettingsInfo();
        }

        public void InitAppSettingsInfo()
        {
            cbShareAudio.IsChecked = AppUIState.getIntance().EnableContentAudio;
            // The profile id as a string is the key for reading the user's settings from the
            // database.
            mUserId = AppUIState.getIntance().UserProfile.id.ToString();
            // 사용자 환경설정 정보 조회
            mAppSettngsInfo = VellaLix.Service.NemoServiceFactory.getNemoService().dbGetAppSettings(mUserId);
            // The settings must be loaded before the lists are built, because each Init*DeviceList
            // reads the saved ID to choose its preselected item.
            isInitSelectChanged = true;
            InitAudioInDeviceList();
            InitAudioOutDeviceList();
            InitVideoInDeviceList();
            isInitSelectChanged = false;
        }

        // MediaDevice 장치 변경 이벤트
        public void onMediaDeviceChanged(MediaDevTypeManaged type, MediaDevEventManaged evt)
        {
            // On removal, the saved ID for that type is cleared first, so the rebuild cannot match
            // it. The list then falls back to the communications-role device or index 0, and since
            // isInitSelectChanged is false here, the handler records that fallback as the new
            // choice.
            log.Info("onMediaDeviceChanged type: " + type.ToString() + ", evt:" + evt.ToString());
            // MediaDev 변경으로 재검색 되었을 경우 기존 id는 제거
            if(evt == MediaDevEventManaged.MEDIA_DEVICE_REMOVED)
            {
                switch(type)
                {
                    case MediaDevTypeManaged.VIDEO_INPUT:
                        mAppSettngsInfo.videoInID = string.Empty;
                        break;
                    case MediaDevTypeManaged.AUDIO_INPUT:
                        mAppSettngsInfo.audioInID = string.Empty;
                        break;
                    case MediaDevTypeManaged.AUDIO_OUTPUT:
                        mAppSettngsInfo.audioOutID = string.Empty;
                        break;
                }
            }

            // Both additions and removals rebuild only the list of the type that changed.
            switch (type)
            {
                case MediaDevTypeManaged.VIDEO_INPUT:
                    InitVideoInDeviceList();
                    break;
                case MediaDevTypeManaged.AUDIO_INPUT:
                    InitAudioInDeviceList();
                    break;
                case MediaDevTypeManaged.AUDIO_OUTPUT:
                    InitAudioOutDeviceList();
                    break;
            }
        }


        /// <summary>
        /// Rebuilds the microphone list: clear the combo, query the service, add one CameraListItem
        /// per device in array order, then choose a selection.
        /// </summary>
        private void InitAudioInDeviceList()
        {
            // 선택 목록 리스트 clear
            audioInDeviceComboBox.Items.Clear();
            // Audio In 장치 검색
            audioInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_INPUT);
            // With no devices the combo stays empty and nothing is selected, and the saved
            // audioInID is left as it was.
            if (audioInDeviceList.Length <= 0)
            {
                log.Info("InitAudioInDeviceList audioInDeviceList is null");
                return;
            }

            int i = 0;

            for (i = 0; i < audioInDeviceList.Length; i++)
            {
                audioInDeviceComboBox.Items.Add(new CameraListItem(audioInDeviceList[i]));
            }

            if (i >= 0)
            {
                // 사용자 환경설정 장치가 지원될 경우 .. 
                bool bDefaultAudioInDevice = false;
                // Selection order: index 0 first, then the device whose symbolicLink matches the
                // saved ID; the communications-role device is used only when no saved ID matched.
                // The saved ID is read first: selecting index 0 records that device as the choice.
                string savedAudioInID = mAppSettngsInfo.audioInID;
                audioInDeviceComboBox.SelectedIndex = 0;
                for (var j = 0; j < audioInDeviceList.Length; j++)
                {
                    // Example: devices [A, B, C] with a saved ID equal to B's symbolicLink selects
                    // index 1. If nothing matches and only C has bCommunicationsRole, index 2 is
                    // selected. Otherwise index 0 stays selected.
                    if (audioInDeviceList[j].symbolicLink.Equals(savedAudioInID))
                    {
                        bDefaultAudioInDevice = true;
                        audioInDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }

                // 통신 오디오 장치로 지원할 경우 
                if(bDefaultAudioInDevice == false)
                {
                    for (var j = 0; j < audioInDeviceList.Length; j++)
                    {
                        if (audioInDeviceList[j].audioDevInfo.bCommunicationsRole)
                        {
                            audioInDeviceComboBox.SelectedIndex = j;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Speaker counterpart of InitAudioInDeviceList, with the same order: index 0, then the
        /// saved audioOutID, then the communications-role device.
        /// </summary>
        private void InitAudioOutDeviceList()
        {
            audioOutDeviceComboBox.Items.Clear();

            audioOutDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_OUTPUT);
            if (audioOutDeviceList.Length <= 0)
            {
                log.Info("InitAudioInDeviceList audioInDeviceList is null");
                return;
            }

            int i = 0;

            for (i = 0; i < audioOutDeviceList.Length; i++)
            {
                audioOutDeviceComboBox.Items.Add(new CameraListItem(audioOutDeviceList[i]));
            }

            if (i >= 0)
            {
                // 사용자 환경설정 장치가 지원될 경우 .. 
                bool bDefaultAudioOutDevice = false;
                string savedAudioOutID = mAppSettngsInfo.audioOutID;
                // The saved ID is copied before this line for the same reason as in the microphone
                // list.
                audioOutDeviceComboBox.SelectedIndex = 0;
                for (var j = 0; j < audioOutDeviceList.Length; j++)
                {
                    if (audioOutDeviceList[j].symbolicLink.Equals(savedAudioOutID))
                    {
                        bDefaultAudioOutDevice = true;
                        audioOutDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }

                // 통신 오디오 장치로 지원할 경우 
                if (bDefaultAudioOutDevice == false)
                {
                    for (var j = 0; j < audioOutDeviceList.Length; j++)
                    {
                        if (audioOutDeviceList[j].audioDevInfo.bCommunicationsRole)
                        {
                            audioOutDeviceComboBox.SelectedIndex = j;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Camera list. The device currently used as the shared local camera is left out. The saved
        /// ID is searched among the combo items rather than the array, and there is no
        /// communications-role fallback.
        /// </summary>
        private void InitVideoInDeviceList()
        {
            videoDeviceComboBox.Items.Clear();
            videoInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.VIDEO_INPUT);
            if (videoInDeviceList.Length <= 0)
            {
                log.Info("InitAudioInDeviceList audioInDeviceList is null");
                return;
            }

            int i = 0;

            for (i = 0; i < videoInDeviceList.Length; i++)
            {
                    // Example: array [Cam1, Cam2] where Cam1's link equals SharingLocalCameraLink
                    // gives a combo holding only Cam2, at index 0.
                    if (!videoInDeviceList[i].symbolicLink.Equals(AppUIState.getIntance().SharingLocalCameraLink))
                    {
                        videoDeviceComboBox.Items.Add(new CameraListItem(videoInDeviceList[i]));
                    }
            }

            if (i >= 0)
            {
                string savedVideoInID = mAppSettngsInfo.videoInID;
                videoDeviceComboBox.SelectedIndex = 0;
                // 사용자 환경설정 장치가 지원될 경우 .. 
                for (var j = 0; j < videoDeviceComboBox.Items.Count; j++)
                {
                    if (((CameraListItem)videoDeviceComboBox.Items[j]).devinfo.symbolicLink.Equals(savedVideoInID))
                    {
                        videoDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }
            }
        }

        private void audioInDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the combo sets the index to -1, and that case is caught here. A
            // non-negative index can be used on audioInDeviceList directly, because the items were
            // added in array order.
            int nSelIndex = audioInDeviceComboBox.SelectedIndex;

            // 리스트 선택된 Index가 -1 일경우 종료,  UI로드시 iniSelect시에도 종료
            if (nSelIndex < 0 || isInitSelectChanged) return;

            // 미디어 선택 장치 ID 저장
            if(nSelIndex <= audioInDeviceList.Length)
            {
                mAppSettngsInfo.audioInID = audioInDeviceList[nSelIndex].symbolicLink;
            }
        }

        private void audioOutDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same flow as the microphone handler, writing audioOutID.
            int nSelIndex = audioOutDeviceComboBox.SelectedIndex;

            // 리스트 선택된 Index가 -1 일경우 종료,  UI로드시 iniSelect시에도 종료
            if (nSelIndex < 0 || isInitSelectChanged) return;

            // 미디어 선택 장치 ID 저장
            if (nSelIndex <= audioOutDeviceList.Length)
            {
                mAppSettngsInfo.audioOutID = audioOutDeviceList[nSelIndex].symbolicLink;
            }
        }

        private void videoDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int nSelIndex = videoDeviceComboBox.SelectedIndex;

            // 리스트 선택된 Index가 -1 일경우 종료,  UI로드시 iniSelect시에도 종료
            if (nSelIndex < 0 || isInitSelectChanged) return;

            // 미디어 선택 장치 ID 저장
            // The combo leaves the shared camera out, so its index is not a device index.
            mAppSettngsInfo.videoInID = ((CameraListItem)videoDeviceComboBox.SelectedItem).devinfo.symbolicLink;
        }

        /// <summary>
        /// Applies each saved device ID to the media service, then stores the whole record in the
        /// local database. One parameter object is reused across the three calls, with devType and
        /// symbolicLink set again before each call.
        /// </summary>
        private void SetAppSetting()
        {
            ChooseDevParamManaged param = new ChooseDevParamManaged();

            // 사용자 설정 장치정보의 ID가 있을 경우에만, 설정
            if (mAppSettngsInfo.videoInID != string.Empty)
            {
                param.devType = MediaDevTypeManaged.VIDEO_INPUT;
                param.symbolicLink = mAppSettngsInfo.videoInID;
                param.vidCapOrdinal = VideoCaptureOrdinalManaged.VIDEO_PRIMARY;
                NemoServiceFactory.getNemoService().ChooseMediaDev(param);
            }
            if (mAppSettngsInfo.audioInID != string.Empty)
            {
                    param.devType = MediaDevTypeManaged.AUDIO_INPUT;
                    param.symbolicLink = mAppSettngsInfo.audioInID;
                    NemoServiceFactory.getNemoService().ChooseMediaDev(param);

            }
            if (mAppSettngsInfo.audioOutID != string.Empty)
            {

                    param.devType = MediaDevTypeManaged.AUDIO_OUTPUT;
                    param.symbolicLink = mAppSettngsInfo.audioOutID;
                    NemoServiceFactory.getNemoService().ChooseMediaDev(param);

            }


            // local DB 저장
            NemoServiceFactory.getNemoService().dbUpdateAppSettings(mAppSettngsInfo);
        }

        /// <summary>
        /// Closes without SetAppSetting, so selections made in this window are not applied or
        /// saved. The shared-audio checkbox is an exception, because its click handler already
        /// changed the shared state.
        /// </summary>
        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Applies and saves before closing. Window_Closed then runs as it does for every other way
        /// of closing.
        /// </summary>
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            SetAppSetting();
            Close();
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove may only be called while the left mouse button is down, so the move is
            // started only in that state.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    
        /// <summary>
        /// Runs after every close path (Cancel, Yes and the title-bar close button). It tells the
        /// shared UI state that this window is gone and enables the call window again.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
     
            AppUIState.getIntance().CloseSettingWindow();
            AppUIState.getIntance().SetCallWindowEnableStatus(true);
            
        }

        private void cbShareAudio_Click(object sender, RoutedEventArgs e)
        {
            // Applied to the shared state at once, not on Yes, so Cancel does not undo it.
            AppUIState.getIntance().EnableContentAudio = (bool)cbShareAudio.IsChecked;
        }
    }

    /// <summary>
    /// One-way converter: a non-empty string gives Visible, while null, an empty string or any
    /// non-string value gives Collapsed. Converting back is not supported and throws.
    /// </summary>
    class StringToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                string text = value as string;
                if (text == null || text.Length == 0)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
