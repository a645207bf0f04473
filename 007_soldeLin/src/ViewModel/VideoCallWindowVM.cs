/*
 * View model for the video call window. It holds the current call, an incoming and a horizontally
 * mirrored preview renderer, and the video settings. Assigning a new Call resets the renderers and
 * starts or stops a one-second timer that polls the call's stream statistics. A capture device
 * chosen in the settings is forwarded to the call. Quality changes raised by the preview renderer
 * become quality parameters on the call.
 */
namespace _soldeLin.ViewModel
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;
	using _soldeLin.Helpers;
	using _soldeLin.Helpers.Concurrent;
	using Telerik.Windows.Controls;
	using VCEWindows8Agent;

	public class VideoCallWindowVM : Helpers.Concurrent.ViewModelBase, IDisposable
	{
		IVCECall _call;
		public IVCECall Call
		{
			get { return _call; }
			set
			{
				// SetDefaults runs only when SetField returns true, so reassigning the same call
				// neither resets the renderers nor restarts the timer.
				if (SetField(ref _call, value, () => Call))
					SetDefaults();
			}
		}

		VCEVideoStreamStat _stats;
		public VCEVideoStreamStat Stats
		{
			get { return _stats; }
			set { SetField(ref _stats, value, () => Stats); }
		}

		VideoRendererVM _incoming = new VideoRendererVM();
		VideoRendererVM _preview = new VideoRendererVM();
		readonly VideoSettingsVM _videoSettings;

		
		public VideoCallWindowVM(IResourceLoader resourceLoader)
		{
			_videoSettings = new VideoSettingsVM(resourceLoader);

			// DispatcherTimer ticks on the dispatcher of the constructing thread. The timer only
			// runs while a non-null call is set.
			_statisticsTimer = new DispatcherTimer();
			_statisticsTimer.Tick += OnTimerTick;
			_statisticsTimer.Interval = TimeSpan.FromSeconds(1);

			_preview.Type = VideoRendererVM.VideoRendererType.Preview;
			_incoming.Type = VideoRendererVM.VideoRendererType.Incoming;
			_preview.VideoQualityValueChanged += OnVideoQualityOnValueChanged;
			// mirror preview video window by horizontal
			_preview.FlipHorizontal = true;
			_videoSettings.PropertyChanged += Settings_OnPropertyChanged;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			// Reading Call once into a local keeps the null check and the use on the same
			// reference.
			var call = Call;
			if (call != null)
				Stats = call.getVideoStreamStat();
		}

		void OnVideoQualityOnValueChanged(object sender, VideoQualityEventArgs e)
		{
			var call = Call;
			if (call != null)
			{
				// A rejected parameter is only logged; the renderer's value is not rolled back.
				var result = call.SetVideoQualityParam(e.Index, e.Value, e.Auto);
				if (!result)
					Log.Error("Error setting quality param {0} to value {1}, auto {2}", e.Index, e.Value, e.Auto);
			}
		}

		private void Settings_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedCaptureDevice")
			{
				SelectCaptureDevice();
			}
		}

		public void NotifySelectedCaptureDeviceChanged(string captureDeviceGuid)
		{
			// With the handler detached, setting the device does not reach SelectCaptureDevice, so
			// nothing is pushed back to the call and only the preview is updated.
			_videoSettings.PropertyChanged -= Settings_OnPropertyChanged;
			Settings.SelectedCaptureDevice = captureDeviceGuid;
			ApplyPreviewSettings(captureDeviceGuid);
			_videoSettings.PropertyChanged += Settings_OnPropertyChanged;
		}

		void SetDefaults()
		{
			Incoming.AspectRatio = 0.0;
			Incoming.FlipHorizontal = false;
			Incoming.FlipVertical = false;

			Preview.AspectRatio = 0.0;
			Preview.IsVisible = true;

			// Setting Call to null stops statistics polling, and the last Stats value stays as it
			// was.
			if (Call != null)
				_statisticsTimer.Start();
			else
				_statisticsTimer.Stop();

			Settings.Refresh();
		}


		bool _isExtendedInformationEnabled;
		readonly DispatcherTimer _statisticsTimer;
		public bool IsExtendedInformationEnabled
		{
			get
			{
				return _isExtendedInformationEnabled;
			}
			private set
			{
				// Both renderers get the new value before this view model raises its own change
				// notification.
				_incoming.IsExtendedInformationEnabled = value;
				_preview.IsExtendedInformationEnabled = value;
				SetField(ref _isExtendedInformationEnabled, value, () => IsExtendedInformationEnabled);
			}
		}

		#region Commands
		/// <summary>
		/// Each read builds a new DelegateCommand instance.
		/// </summary>
		public ICommand EndCall { get { return new DelegateCommand(x => EndCall_Execute()); } }
		public ICommand StopVideo { get { return new DelegateCommand(x => StopVideo_Execute()); } }
		public ICommand ToggleExtendedInformation { get { return new DelegateCommand(x => ToggleExtendedInformation_Execute()); } }

		public VideoRendererVM Incoming
		{
			get { return _incoming; }
		}

		public VideoRendererVM Preview
		{
			get { return _preview; }
		}

		public VideoSettingsVM Settings
		{
			get { return _videoSettings; }
		}
		#endregion

		#region private voids

		private void RemoveVideo()
		{
			var call = Call;
			if (call != null)
			{
				// The preview is stopped before the call stops transmitting.
				_preview.Stop();
				VideoHelper.CloseIfVideoStopped(this);
				call.StopVideoTransmission();
			}
		}

		private void SelectCaptureDevice()
		{
			var call = Call;
			if (call != null)
			{
				var selectedCaptureDevice = _videoSettings.SelectedCaptureDevice;
				if (selectedCaptureDevice != null)
				{
					// This sentinel value means removing video instead of selecting a device, and
					// no device is passed to the call.
					if (selectedCaptureDevice == "<not used guid>")
					{
						RemoveVideo();

						return;
					}
					ApplyPreviewSettings(selectedCaptureDevice);
					call.SelectCaptureDevice(selectedCaptureDevice);
				}
			}
		}

		private void ApplyPreviewSettings(string captureDeviceGuid)
		{
			if (captureDeviceGuid == "Logo")
				Preview.Stop();

			// "Desktop 1" gives false, "Logo" gives false, and any other device gives true,
			// mirrored like a camera.
			Preview.FlipHorizontal = !captureDeviceGuid.StartsWith("Desktop") && !captureDeviceGuid.Equals("Logo");
		}

		private void StopVideo_Execute()
		{
			// Once the sentinel is selected, video is removed directly. Otherwise switching to
			// "Logo" depends on the settings raising PropertyChanged to reach SelectCaptureDevice.
			if (_videoSettings.SelectedCaptureDevice != null && _videoSettings.SelectedCaptureDevice == "<not used guid>")
			{
				RemoveVideo();
				return;
			}
			_videoSettings.SelectedCaptureDevice = "Logo";
		}

		void ToggleExtendedInformation_Execute()
		{
			IsExtendedInformationEnabled = !IsExtendedInformationEnabled;
		}

		private void EndCall_Execute()
		{
			var call = Call;
			// Call itself is not cleared here and stays until it is reassigned.
			if (call != null)
				Biz.Instance.DropCall(call);
		}
		#endregion


		#region IDisposable
		public void Dispose()
		{
			// Detaching first keeps late settings changes from acting on renderers that are about
			// to be disposed.
			_videoSettings.PropertyChanged -= Settings_OnPropertyChanged;
			_incoming.Dispose();
			_preview.Dispose();
		}
		#endregion

	}
}
