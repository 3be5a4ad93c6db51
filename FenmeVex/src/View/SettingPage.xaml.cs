/*
 * Settings page for the signed-in user: choosing the audio input, audio output and camera, the
 * display name, the server address, shared audio and auto-login. Device choice follows one
 * pattern. The page fetches the device array from the service and looks for the symbolic link
 * saved in the per-user settings record. If it is not found, the page falls back to the first
 * communications-role device for audio, or to the first device for video. The result goes to the
 * service through ChooseMediaDev and is saved through SetAppSettingsInfo. The Check*, Init*List
 * and SelectionChanged methods share the device arrays, the settings record and the
 * isInitSelectChanged flag. Two binding converters for a text box hint and tooltip follow the
 * page.
 */
using log4net;
using FenmeVex.Common;
using VellaLix.Service;
using VellaLix.Service.Types;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WinRTCSDK;
using VellaLix.Module.RestAPI;

namespace FenmeVex.View
{
    /// <summary>
    /// SettingPage.xaml 的互動邏輯
    /// </summary>
    public partial class SettingPage : Page
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SettingPage).Name);
        /// <summary>
        /// Backing delegate for LogoutClicked; it is null while nothing is subscribed and is
        /// invoked from cloudServer_Click.
        /// </summary>
        private delLogoutClicked cu;

        public delegate void delLogoutClicked();
        /// <summary>
        /// Each accessor reads the current delegate and builds the combined or reduced list.
        /// Interlocked.CompareExchange stores it only if the field still holds the value that was
        /// read; if another thread changed the field in between, the loop retries with the newer
        /// value. Removing a handler that was never added leaves the list unchanged.
        /// </summary>
        public event delLogoutClicked LogoutClicked
        {
            add
            {
                delLogoutClicked ol;
                delLogoutClicked ol2 = this.cu;
                do
                {
                    ol = ol2;
                    delLogoutClicked ol3 = (delLogoutClicked)Delegate.Combine(ol, value);
                    ol2 = System.Threading.Interlocked.CompareExchange<delLogoutClicked>(ref this.cu, ol3, ol);
                }
                while (ol2 != ol);
            }
            remove
            {
                delLogoutClicked ol;
                delLogoutClicked ol2 = this.cu;
                do
                {
                    ol = ol2;
                    delLogoutClicked ol3 = (delLogoutClicked)Delegate.Remove(ol, value);
                    ol2 = System.Threading.Interlocked.CompareExchange<delLogoutClicked>(ref this.cu, ol3, ol);
                }
                while (ol2 != ol);
            }
        }

        /// <summary>
        /// Per-user record of saved device symbolic links. It is reloaded from the database on
        /// profile change and in InitAppSettingsInfo, changed by the device methods, and written
        /// back by SetAppSettingsInfo.
        /// </summary>
        private DBAppSettingsInfo mAppSettngsInfo = new DBAppSettingsInfo();

        /// <summary>
        /// Combo box item indices match the array filled by the matching Init*List call. Check*
        /// methods replace these arrays without refilling the combo boxes, which is why the
        /// selection handlers bound-check the index.
        /// </summary>
        private MediaDevInfoManaged[] audioInDeviceList;
        private MediaDevInfoManaged[] audioOutDeviceList;
        private MediaDevInfoManaged[] videoInDeviceList;

        /// <summary>
        /// While true, the three SelectionChanged handlers return at once, so Items.Clear and
        /// SelectedIndex assignments made by code do not re-choose devices or save settings. The
        /// flag starts true, so user selections are ignored until InitAppSettingsInfo completes.
        /// </summary>
        private bool isInitSelectChanged = true;

        private UserProfile userProfile = new UserProfile();

        private DBLoginUserInfo mLoginUserInfo = new DBLoginUserInfo();

        public SettingPage()
        {
            InitializeComponent();
        }

        public void onUserProfileChanged(UserProfile profile)
        {
            // The profile is stored first, because dbGetAppSettings and SetAppSettingsInfo both
            // key the record by userProfile.id.
            userProfile = profile;

            mAppSettngsInfo = NemoServiceFactory.getNemoService().dbGetAppSettings(userProfile.id.ToString());
            setDeskDisplayName();

            // Each Check call may pick a fallback device and save it, so these run after the
            // record is loaded and after the display name is settled.
            CheckAudioInDevice();
            CheckAudioOutDevice();
            CheckVideoInDevice();
        }

        /// <summary>
        /// 初始化 设置页面
        /// </summary>
        public void InitAppSettingsInfo()
        {
            // 界面上的初始化
            mLoginUserInfo = AppUIState.getIntance().LoginUserInfo;
            cbShareAudio.IsChecked = AppUIState.getIntance().EnableContentAudio;
            cbAutoLogin.IsChecked = mLoginUserInfo.autoLogin;
            tbServerAddress.Text = NemoServiceFactory.getNemoService().dbGetServerAddress();
            // The record is reloaded by the current userProfile.id, which is the
            // default-constructed profile until onUserProfileChanged has replaced it.
            mAppSettngsInfo = NemoServiceFactory.getNemoService().dbGetAppSettings(userProfile.id.ToString());
            DisplayNameTB.Text = AppUIState.getIntance().DisplayName;

            // The guard is raised around the list rebuilds, so their SelectedIndex changes are not
            // treated as user choices.
            isInitSelectChanged = true;

            InitAudioInDeviceList();
            InitAudioOutDeviceList();
            InitVideoInDeviceList();

            isInitSelectChanged = false;
        }

        /// <summary>
        /// SDK 回调的设备变化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="evt"></param>
        public void onMediaDeviceChanged(MediaDevTypeManaged type, MediaDevEventManaged evt)
        {
            log.Info("onMediaDeviceChanged type: " + type + ", evt:" + evt);

            // An added device clears the saved link for that type, which forces the Check method
            // into its fallback. For audio, the first device in list order with the communications
            // role is chosen and saved, and it need not be the new one. For video, the first
            // device is chosen.
            if (MediaDevEventManaged.MEDIA_DEV_ADDED == evt)
            {
                switch (type)
                {
                    case MediaDevTypeManaged.AUDIO_INPUT:
                        mAppSettngsInfo.audioInID = string.Empty;
                        CheckAudioInDevice();
                        break;
                    case MediaDevTypeManaged.AUDIO_OUTPUT:
                        mAppSettngsInfo.audioOutID = string.Empty;
                        CheckAudioOutDevice();
                        break;
                    case MediaDevTypeManaged.VIDEO_INPUT:
                        mAppSettngsInfo.videoInID = string.Empty;
                        CheckVideoInDevice();
                        break;
                }

            }

            // For every event kind, removal included, the combo box of the affected type is
            // rebuilt under the guard; the other two lists are left as they are.
            isInitSelectChanged = true;
            switch (type)
            {
                case MediaDevTypeManaged.AUDIO_INPUT:
                    InitAudioInDeviceList();
                    break;
                case MediaDevTypeManaged.AUDIO_OUTPUT:
                    InitAudioOutDeviceList();
                    break;
                case MediaDevTypeManaged.VIDEO_INPUT:
                    InitVideoInDeviceList();
                    break;
            }
            isInitSelectChanged = false;

        }

        /// <summary>
        /// Picks the active microphone. For example, with [A, B(communications role)] and a saved
        /// link that matches neither, B is chosen, its link becomes audioInID, and the record is
        /// saved. A match on the saved link chooses that device without saving.
        /// </summary>
        private void CheckAudioInDevice()
        {
            audioInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_INPUT);

            int i = 0;
            bool found = false;
            ChooseDevParamManaged chooseParam = new ChooseDevParamManaged();

            // An empty list chooses nothing and leaves the saved link untouched.
            if (audioInDeviceList.Length > 0)
            {
                for (i = 0; i < audioInDeviceList.Length; ++i)
                {
                    if (audioInDeviceList[i].symbolicLink.Equals(mAppSettngsInfo.audioInID))
                    {
                        found = true;
                        chooseParam.devType = MediaDevTypeManaged.AUDIO_INPUT;
                        chooseParam.symbolicLink = audioInDeviceList[i].symbolicLink;

                        NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);
                        break;
                    }
                }
                // If no device has the communications role, nothing is chosen and audioInID stays
                // as it was, which is empty right after a device-added event.
                if (!found)
                {
                    for (i = 0; i < audioInDeviceList.Length; ++i)
                    {
                        if (audioInDeviceList[i].audioDevInfo.bCommunicationsRole)
                        {
                            mAppSettngsInfo.audioInID = audioInDeviceList[i].symbolicLink;
                            chooseParam.devType = MediaDevTypeManaged.AUDIO_INPUT;
                            chooseParam.symbolicLink = audioInDeviceList[i].symbolicLink;

                            NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);

                            SetAppSettingsInfo();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching and fallback as CheckAudioInDevice, applied to the output array and
        /// audioOutID.
        /// </summary>
        private void CheckAudioOutDevice()
        {
            audioOutDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_OUTPUT);
            int i = 0;
            bool found = false;
            ChooseDevParamManaged chooseParam = new ChooseDevParamManaged();

            found = false;

            if (audioOutDeviceList.Length > 0)
            {
                for (i = 0; i < audioOutDeviceList.Length; ++i)
                {
                    if (audioOutDeviceList[i].symbolicLink.Equals(mAppSettngsInfo.audioOutID))
                    {
                        found = true;
                        chooseParam.devType = MediaDevTypeManaged.AUDIO_OUTPUT;
                        chooseParam.symbolicLink = audioOutDeviceList[i].symbolicLink;

                        NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);
                        break;
                    }
                }
                if (!found)
                {
                    for (i = 0; i < audioOutDeviceList.Length; ++i)
                    {
                        if (audioOutDeviceList[i].audioDevInfo.bCommunicationsRole)
                        {
                            mAppSettngsInfo.audioOutID = audioOutDeviceList[i].symbolicLink;
                            chooseParam.devType = MediaDevTypeManaged.AUDIO_OUTPUT;
                            chooseParam.symbolicLink = audioOutDeviceList[i].symbolicLink;

                            NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);
                            SetAppSettingsInfo();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the audio checks except the fallback: when the saved link matches nothing,
        /// device 0 is chosen, so a non-empty list always ends with a chosen camera. Both paths use
        /// the VIDEO_PRIMARY capture slot.
        /// </summary>
        private void CheckVideoInDevice()
        {
            videoInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.VIDEO_INPUT);
            int i = 0;
            bool found = false;
            ChooseDevParamManaged chooseParam = new ChooseDevParamManaged();

            found = false;

            if (videoInDeviceList.Length > 0)
            {
                for (i = 0; i < videoInDeviceList.Length; ++i)
                {
                    if (videoInDeviceList[i].symbolicLink.Equals(mAppSettngsInfo.videoInID))
                    {
                        found = true;
                        chooseParam.devType = MediaDevTypeManaged.VIDEO_INPUT;
                        chooseParam.symbolicLink = videoInDeviceList[i].symbolicLink;
                        chooseParam.vidCapOrdinal = VideoCaptureOrdinalManaged.VIDEO_PRIMARY;

                        NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);

                        // After the camera is chosen, if CameraMuteStatus() returns true,
                        // SetVideoMute is called for VIDEO_PRIMARY with false.
                        if (AppUIState.getIntance().CameraMuteStatus())
                        {
                            NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, false);
                        }

                        break;
                    }
                }

                if (!found)
                {
                    mAppSettngsInfo.videoInID = videoInDeviceList[0].symbolicLink;
                    chooseParam.devType = MediaDevTypeManaged.VIDEO_INPUT;
                    chooseParam.symbolicLink = videoInDeviceList[0].symbolicLink;
                    chooseParam.vidCapOrdinal = VideoCaptureOrdinalManaged.VIDEO_PRIMARY;

                    NemoServiceFactory.getNemoService().ChooseMediaDev(chooseParam);

                    if (AppUIState.getIntance().CameraMuteStatus())
                    {
                        NemoServiceFactory.getNemoService().SetVideoMute(VideoCaptureOrdinalManaged.VIDEO_PRIMARY, false);
                    }

                    SetAppSettingsInfo();
                }
            }
        }

        /// <summary>
        /// 如果当前的显示名称为空的话，表示是第一次登录，这时候设置为默认的名称
        /// </summary>
        private void setDeskDisplayName()
        {
            // The comparison is against string.Empty, so a null DisplayName does not count as
            // empty here.
            if (AppUIState.getIntance().DisplayName == string.Empty)
            {
                // The default is the profile's displayName followed by the localized
                // defaultDisplayName text from the dictionaries App merged. FindResource throws if
                // that key is absent.
                AppUIState.getIntance().DisplayName = userProfile.displayName + (string)Application.Current.FindResource("defaultDisplayName");
            }

            DisplayNameTB.Text = AppUIState.getIntance().DisplayName;
            // The name is saved and sent over REST inside SetAppSettingsInfo, then handed to the
            // service separately through setDisplayName.
            SetAppSettingsInfo();
            NemoServiceFactory.getNemoService().setDisplayName(AppUIState.getIntance().DisplayName);
        }

        private void SetAppSettingsInfo()
        {
            // userId is stamped on every save, so the record is stored under the current profile
            // even when it was just loaded for another id.
            mAppSettngsInfo.userId = userProfile.id.ToString();
            NemoServiceFactory.getNemoService().dbUpdateAppSettings(mAppSettngsInfo);
            // The display name is re-sent over REST on every save, so each device change also
            // sends it.
            NemoServiceFactory.getNemoService().restSetDisplayName(AppUIState.getIntance().DisplayName);
        }


        /// <summary>
        /// Fills the combo box only and never calls ChooseMediaDev or saves. The selection starts
        /// at 0, moves to the saved link if one matches, and otherwise moves to the first
        /// communications-role device. For example, with [A, B(role), C] and a saved link of C,
        /// index 2 is selected; with an unknown saved link, index 1; with no role device, index 0.
        /// </summary>
        void InitAudioInDeviceList()
        {
            // Clearing sets SelectedIndex to -1; the handler ignores this because of the index
            // check and the guard.
            audioInDeviceComboBox.Items.Clear();

            audioInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_INPUT);
            // An empty device array leaves the combo box empty with nothing selected.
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
                bool found = false;
                audioInDeviceComboBox.SelectedIndex = 0;

                for (int j = 0; j < audioInDeviceList.Length; j++)
                {
                    if (audioInDeviceList[j].symbolicLink.Equals(mAppSettngsInfo.audioInID))
                    {
                        found = true;
                        audioInDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }

                if (!found)
                {
                    for (int j = 0; j < audioInDeviceList.Length; j++)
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
        /// Same filling and selection order as InitAudioInDeviceList, applied to the output devices
        /// and audioOutID.
        /// </summary>
        void InitAudioOutDeviceList()
        {
            audioOutDeviceComboBox.Items.Clear();

            audioOutDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.AUDIO_OUTPUT);
            if (audioOutDeviceList.Length <= 0)
            {
                log.Info("InitAudioInDeviceList audioOutDeviceList is null");
                return;
            }
            int i = 0;

            for (i = 0; i < audioOutDeviceList.Length; i++)
            {
                audioOutDeviceComboBox.Items.Add(new CameraListItem(audioOutDeviceList[i]));
            }
            if (i >= 0)
            {
                bool found = false;
                audioOutDeviceComboBox.SelectedIndex = 0;

                for (int j = 0; j < audioOutDeviceList.Length; j++)
                {
                    if (audioOutDeviceList[j].symbolicLink.Equals(mAppSettngsInfo.audioOutID))
                    {
                        found = true;
                        audioOutDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }
                if (!found)
                {
                    for (int j = 0; j < audioOutDeviceList.Length; j++)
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
        /// Unlike the audio lists, there is no communications-role fallback: an unmatched saved
        /// link leaves index 0 selected.
        /// </summary>
        void InitVideoInDeviceList()
        {
            videoDeviceComboBox.Items.Clear();

            videoInDeviceList = NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.VIDEO_INPUT);
            if (videoInDeviceList.Length <= 0)
            {
                log.Info("InitAudioInDeviceList videoInDeviceList is null");
                return;
            }
            int i = 0;

            for (i = 0; i < videoInDeviceList.Length; i++)
            {
                videoDeviceComboBox.Items.Add(new CameraListItem(videoInDeviceList[i]));
            }
            if (i >= 0)
            {
                videoDeviceComboBox.SelectedIndex = 0;

                for (int j = 0; j < videoInDeviceList.Length; j++)
                {
                    if (videoInDeviceList[j].symbolicLink.Equals(mAppSettngsInfo.videoInID))
                    {
                        videoDeviceComboBox.SelectedIndex = j;
                        break;
                    }
                }
            }
        }

        private void audioInDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChooseDevParamManaged chooseDevPara = new ChooseDevParamManaged();
            int index = audioInDeviceComboBox.SelectedIndex;
            // An index of -1 occurs after Clear or when nothing is selected; together with the
            // guard, this limits the work to real user choices.
            if (index < 0 || isInitSelectChanged)
            {
                return;
            }

            // The index is checked against the current array, because CheckAudioInDevice may have
            // replaced the array since the combo box was filled.
            if (index < audioInDeviceList.Length)
            {
                //根据音频设备类型设定开始会议所需的参数
                chooseDevPara.devType = MediaDevTypeManaged.AUDIO_INPUT;
                chooseDevPara.symbolicLink = audioInDeviceList[index].symbolicLink;

                // The device is applied first and then recorded, so the service already uses it
                // when SetAppSettingsInfo saves the link.
                NemoServiceFactory.getNemoService().ChooseMediaDev(chooseDevPara);

                mAppSettngsInfo.audioInID = audioInDeviceList[index].symbolicLink;
                SetAppSettingsInfo();
            }
        }

        private void audioOutDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChooseDevParamManaged chooseDevPara = new ChooseDevParamManaged();
            int index = audioOutDeviceComboBox.SelectedIndex;
            if (index < 0 || isInitSelectChanged)
            {
                return;
            }

            // Same bound check and apply-then-save order as the audio input handler, for the
            // output device.
            if (index < audioOutDeviceList.Length)
            {
                //根据音频设备类型设定开始会议所需的参数
                chooseDevPara.devType = MediaDevTypeManaged.AUDIO_OUTPUT;
                chooseDevPara.symbolicLink = audioOutDeviceList[index].symbolicLink;

                NemoServiceFactory.getNemoService().ChooseMediaDev(chooseDevPara);

                mAppSettngsInfo.audioOutID = audioOutDeviceList[index].symbolicLink;
                SetAppSettingsInfo();
            }
        }

        private void videoDeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChooseDevParamManaged chooseDevPara = new ChooseDevParamManaged();
            int index = videoDeviceComboBox.SelectedIndex;
            if (index < 0 || isInitSelectChanged)
            {
                return;
            }
            //根据视频设备类型设定开始会议所需的参数
            if (index < videoInDeviceList.Length)
            {
                // Video always goes to the VIDEO_PRIMARY capture slot, the same slot the Check
                // method uses.
                chooseDevPara.devType = MediaDevTypeManaged.VIDEO_INPUT;
                chooseDevPara.symbolicLink = videoInDeviceList[index].symbolicLink;
                chooseDevPara.vidCapOrdinal = VideoCaptureOrdinalManaged.VIDEO_PRIMARY;

                NemoServiceFactory.getNemoService().ChooseMediaDev(chooseDevPara);

                mAppSettngsInfo.videoInID = videoInDeviceList[index].symbolicLink;
                SetAppSettingsInfo();
            }
        }

        private void DisplayNameTB_LostFocus(object sender, RoutedEventArgs e)
        {
            // string.Equals is an ordinal, case-sensitive comparison, so a change in letter case
            // alone also counts as a new name.
            if (!DisplayNameTB.Text.Equals(AppUIState.getIntance().DisplayName))
            {
                // If the user clears the box, DisplayName becomes empty and setDeskDisplayName
                // replaces it with the default name, which is then written back into the box.
                AppUIState.getIntance().DisplayName = DisplayNameTB.Text;
                setDeskDisplayName();
            }
        }
        //设置云会议地址
        private void cloudServer_Click(object sender, RoutedEventArgs e)
        {
            string ipAddress = tbServerAddress.Text;
            // Only null or a zero-length string falls back to GlobalDefs.ServerHost; a text of
            // spaces is used as typed.
            if (ipAddress == null || ipAddress == string.Empty)
            {
                ipAddress = VellaLix.Module.RestAPI.GlobalDefs.ServerHost;
            }
            // The address is saved first and then applied to the running service.
            NemoServiceFactory.getNemoService().dbUpdateServerAddress(ipAddress);
            NemoServiceFactory.getNemoService().setServerAddress(ipAddress);

            if (cu != null)
            {
                // Subscribers to LogoutClicked run before the login window is reinitialized.
                cu();
            }

            //退出登录
            AppUIState.getIntance().LoginWindow.InitLoginWindow();

        }

        //共享音频
        private void cbShareAudio_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().EnableContentAudio = cbShareAudio.IsChecked.Value;
        }

        //自动登录
        private void cbAutoLogin_Click(object sender, RoutedEventArgs e)
        {
            // Updates the login record taken from AppUIState in InitAppSettingsInfo and saves it
            // through dbUpdateLoginUser.
            mLoginUserInfo.autoLogin = cbAutoLogin.IsChecked.Value;

            NemoServiceFactory.getNemoService().dbUpdateLoginUser(mLoginUserInfo);
        }

        //修改密码
        private void PasswordModifyBtn_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenPasswordModifyWindow();
        }

        //云会议设置
        private void CloudMeetingSetBtn_Click(object sender, RoutedEventArgs e)
        {
            AppUIState.getIntance().OpenCloudMeetingSettingWindow();
        }
    }

    /// <summary>
    /// Returns a bool, not a Visibility: true only for a string longer than 28 characters. A
    /// 29-character string gives true, a 28-character one gives false, and null or a non-string
    /// gives false. ConvertBack is not supported.
    /// </summary>
    public class TextInputToolTipVisibilityConveter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成员
        /// <summary>
        /// 将源值转换为绑定目标属性的值。
        /// </summary>
        /// <param name="value">来自绑定源的值。</param>
        /// <param name="targetType">绑定目标属性的类型。</param>
        /// <param name="parameter">要使用的转换器参数。</param>
        /// <param name="culture">要在转换器中使用的区域性。</param>
        /// <returns>
        /// 转换后的值。如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is string)
            {
                int length = (value as string).Length;
                return length > 28;
            }
            return false;
        }
        /// <summary>
        /// 将绑定目标属性的值转换为源值。
        /// </summary>
        /// <param name="value">绑定目标属性的值。</param>
        /// <param name="targetType">要转换为的类型。</param>
        /// <param name="parameter">要使用的转换器参数。</param>
        /// <param name="culture">要在转换器中使用的区域性。</param>
        /// <returns>
        /// 转换后的值。如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }

    /// <summary>
    /// Takes the text as values[0] and the mouse-over state as values[1]; at least two bound values
    /// are required, or indexing values[1] throws.
    /// </summary>
    public class TextInputToVisibilityConverter : System.Windows.Data.IMultiValueConverter
    {

        #region IMultiValueConverter 成员
        /// <summary>
        /// 将源值转换为绑定目标属性的值。数据绑定引擎在将值从绑定源传播给绑定目标时调用此方法。
        /// </summary>
        /// <param name="values">
        /// 源绑定生成的 Object 数组。
        /// </param>
        /// <param name="culture">该转换器使用的区域性。
        /// </param>
        /// <param name="targetType">绑定目标属性的类型。
        /// </param>
        /// <param name="parameter">要使用的转换器引擎。
        /// </param>
        /// <returns>
        /// 转换后的值。如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The hint is Visible only when the text is empty and the mouse is not over the
            // control. ("", false) gives Visible, while ("", true) and ("a", false) give
            // Collapsed. If either value has the wrong type, such as null text, the result is
            // Visible.
            if (values[0] is string && values[1] is bool)
            {
                bool textLengthZero = ((string)values[0]).Length == 0;
                bool isMouseOver = (bool)values[1];

                if (isMouseOver || !textLengthZero)
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// 将绑定目标属性的值转换为源值。
        /// </summary>
        /// <param name="targetTypes">要转换为的类型数组。数组长度指示为方法返回的值的数目。
        /// </param>
        /// <param name="culture">该转换器使用的区域性。
        /// </param>
        /// <param name="value">绑定目标属性的值。
        /// </param>
        /// <param name="parameter">要使用的转换器引擎。
        /// </param>
        /// <returns>
        /// 转换后的值。如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }

}
