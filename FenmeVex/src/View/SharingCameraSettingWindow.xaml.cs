/*
 * Lets the user pick what to share as a second stream during a call: a local camera or a URL. On
 * construction it loads the user's stored app settings and fills a camera list from the service.
 * During a call it leaves out the camera that the settings name as the call's own camera, and
 * because of that it maps each list index back to the device array. Confirming starts a dual
 * stream of the chosen kind. Closing tells the shared UI state the window is gone and re-enables
 * the call window.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WinRTCSDK;


namespace FenmeVex.View
{
	public partial class SharingCameraSettingWindow : Window
	{

		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SharingCameraSettingWindow).Name);

		/// <summary>
		/// Its videoInID identifies the camera the current call uses; comparisons against it decide
		/// which device is left out of the list.
		/// </summary>
		private VellaLix.Service.Types.DBAppSettingsInfo mAppSettngsInfo = new VellaLix.Service.Types.DBAppSettingsInfo();

		/// <summary>
		/// The full device array from the service. List positions can be one lower than array
		/// positions once the call camera is excluded.
		/// </summary>
		private MediaDevInfoManaged[] videoInDeviceList;

		/// <summary>
		/// While true, the selection handler returns at once, so the selection changes fired by
		/// clearing and refilling the list do not move mSharingCameraLink.
		/// </summary>
		private Boolean isInitSelectChanged = true;

		private string mUserId = String.Empty;

		/// <summary>
		/// Symbolic link of the camera to share; Yes does nothing in local mode while it is empty.
		/// </summary>
		private string mSharingCameraLink = String.Empty;

		// 默认构造函数
		public SharingCameraSettingWindow()
		{
			InitializeComponent();

			// 初始化APP设置信息参数
			InitAppSettingsInfo();
		}

		// 初始化APP设置信息参数
		public void InitAppSettingsInfo()
		{
			mUserId = AppUIState.getIntance().UserProfile.id.ToString();

			mAppSettngsInfo = VellaLix.Service.NemoServiceFactory.getNemoService().dbGetAppSettings(mUserId);

			isInitSelectChanged = true;

			InitVideoInDeviceList();

			isInitSelectChanged = false;

		}

		/// <summary>
		/// Only changes to video input devices rebuild the list; other device types are logged and
		/// ignored.
		/// </summary>
		public void onMediaDeviceChanged(MediaDevTypeManaged type, MediaDevEventManaged evt)
		{
			log.Info("onMediaDeviceChanged type: " + type + ", evt:"+evt);

			if (type == MediaDevTypeManaged.VIDEO_INPUT)
			{
				InitVideoInDeviceList();
			}
		}

		// 初始化视频输入下拉列表
		private void InitVideoInDeviceList()
		{
			VideoInCbox.Items.Clear();

			videoInDeviceList = VellaLix.Service.NemoServiceFactory.getNemoService().GetMediaDevList(MediaDevTypeManaged.VIDEO_INPUT);

			int i = 0;

			if (videoInDeviceList.Length <= 0)
			{
				log.Info("InitAudioInDeviceList audioInDeviceList is null");
				return;
			}

		    // 获取当前设备与共享设备

		    for (i = 0; i < videoInDeviceList.Length; i++)
			{
				// With no call or a media-only call every camera is listed; otherwise the camera
				// matching the stored videoInID is skipped.
				if (AppUIState.getIntance().CallType == UIDialType.Undefined || AppUIState.getIntance().CallType == UIDialType.MediaOnly)
				{
					VideoInCbox.Items.Add(new CameraListItem(videoInDeviceList[i]));
				}
				else
				{
					//排除当前通话使用的摄像头
					if (!videoInDeviceList[i].symbolicLink.Equals(mAppSettngsInfo.videoInID))
					{
						VideoInCbox.Items.Add(new CameraListItem(videoInDeviceList[i]));
					}
				}
			}

			if (VideoInCbox.Items.Count <= 0)
			{
				return;
			}

			VideoInCbox.SelectedIndex = 0;

			// The default link is the first device not used by the call. If device 0 is the call
			// camera it was skipped, and the earlier count check means a device 1 exists. Example:
			// devices [A(call), B] list only B, and the link becomes B's.
			if (AppUIState.getIntance().CallType != UIDialType.Undefined && AppUIState.getIntance().CallType != UIDialType.MediaOnly)
			{
				if (videoInDeviceList[0].symbolicLink.Equals(mAppSettngsInfo.videoInID))
				{
					mSharingCameraLink = videoInDeviceList[1].symbolicLink;
				}
				else
				{
					mSharingCameraLink = videoInDeviceList[0].symbolicLink;
				}
			}
			else
			{
				mSharingCameraLink = videoInDeviceList[0].symbolicLink;
			}
		}

		// 视频输入下拉列表选择内容发生改变的回调
		private void VideoInCbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			int selectedId = VideoInCbox.SelectedIndex;

			if (selectedId < 0 || isInitSelectChanged == true)
			{
				return;
			}
				
			if (selectedId < videoInDeviceList.Length)
			{
				//排除当前会议摄像头设备
				if (AppUIState.getIntance().CallType != UIDialType.Undefined && AppUIState.getIntance().CallType != UIDialType.MediaOnly)
				{
					// Maps the list index back to the array index. If the call camera sits at or
					// before the selected position, every later entry is shifted by one. Example:
					// devices [A, B(call), C] list [A, C]; choosing index 1 finds B at j=1, so the
					// index becomes 2 and C is used.
					for (int j = 0; j <= selectedId; j++)
					{
						if (videoInDeviceList[j].symbolicLink.Equals(mAppSettngsInfo.videoInID))
						{
							selectedId ++;
							break;
						}
					}
				}

				// Checked again because the shift above can move the index past the end of the
				// array.
				if (selectedId < videoInDeviceList.Length)
				{
					mSharingCameraLink = videoInDeviceList[selectedId].symbolicLink;
				}
			}
		}

		private void Cancel_Button_Click(object sender, RoutedEventArgs e)
		{
			// Resumes the parent window before closing, unlike the title-bar close button.
			AppUIState.getIntance().ParentWindowResume();
			this.Close();
		}

		private void Yes_Button_Click(object sender, RoutedEventArgs e)
		{
			// Local camera: that device is chosen as the share capture source, the content-receive
			// window is closed in audio-video calls, and a send-mode dual stream is started. The
			// sharing link and type are stored first.
			if (LocalRBtn.IsChecked == true)
			{
				if (mSharingCameraLink != String.Empty && mSharingCameraLink.Length > 0)
				{
					ChooseDevParamManaged param = new ChooseDevParamManaged();

					param.devType = MediaDevTypeManaged.VIDEO_INPUT;

					param.symbolicLink = mSharingCameraLink;

					param.vidCapOrdinal = VideoCaptureOrdinalManaged.LOCAL_VIDEO_CAPTURE_SHARE;

					VellaLix.Service.NemoServiceFactory.getNemoService().ChooseMediaDev(param);

					if (AppUIState.getIntance().CallType == UIDialType.AudioVideo)
					{
						AppUIState.getIntance().CloseContentRecvWindow();
					}

					AppUIState.getIntance().SharingLocalCameraLink = mSharingCameraLink;

					AppUIState.getIntance().UIDualStreamSharingType = UIDualStreamSharingType.Camera;

					//开始双流会议
					VellaLix.Service.NemoServiceFactory.getNemoService().dualStreamStart(AppUIState.getIntance().CallIndex, DualStreamModeManaged.eDualStreamModeSend, DualStreamTypeManaged.NORMAL_DUALSTREAM);

					this.Close();
				}
			}
			else
			{
				String shareUrl = UrlTbox.Text;

				// An empty URL leaves the window open with nothing started. Otherwise the URL is
				// stored as the media path with no file name, and a custom dual stream is started.
				if (shareUrl != String.Empty && shareUrl.Length > 0)
				{

					if (AppUIState.getIntance().CallType == UIDialType.AudioVideo)
					{
						AppUIState.getIntance().CloseContentRecvWindow();
					}

					AppUIState.getIntance().MediaSharingFileName = String.Empty;

					AppUIState.getIntance().MediaSharingFilePath = shareUrl;

					AppUIState.getIntance().UIDualStreamSharingType = UIDualStreamSharingType.MediaUrl;

					AppUIState.getIntance().DualStreamMode = DualStreamModeManaged.UNREGISTERED_DSOUTCALL_WITH_KEY;

					//开始双流会议
					VellaLix.Service.NemoServiceFactory.getNemoService().dualStreamStart(AppUIState.getIntance().CallIndex, DualStreamModeManaged.UNREGISTERED_DSOUTCALL_WITH_KEY, DualStreamTypeManaged.CUSTOM_DUALSTREAM);

					this.Close();		
				}
			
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
			this.Close();
		}


		private void Window_Closed(object sender, EventArgs e)
		{
			// Runs on every close path, so the shared UI state drops its reference to this window
			// and the call window is re-enabled.
			AppUIState.getIntance().CloseSharingCameraSettingWindow();

			AppUIState.getIntance().SetCallWindowEnableStatus(true);
		}

		private void LocalRBtn_Click(object sender, RoutedEventArgs e)
		{
			// The two radio handlers keep the modes exclusive and enable only the input for the
			// chosen mode.
			LocalRBtn.IsChecked = true;
			UrlRBtn.IsChecked = false;

			VideoInCbox.IsEnabled = true;
			UrlTbox.IsEnabled = false;
		}

		private void UrlRBtn_Click(object sender, RoutedEventArgs e)
		{

			LocalRBtn.IsChecked = false;
			UrlRBtn.IsChecked = true;

			VideoInCbox.IsEnabled = false;
			UrlTbox.IsEnabled = true;
		}
	}
}
