/*
 * Drives a WPF video view from frames that the video engine writes into a shared memory section.
 * Start wraps the section described by a VCEVideoDeviceDesc in an InteropBitmap, loads the
 * device's quality parameters and subscribes to VideoEvent.VideoFrameReady. Each matching frame
 * notification is marshalled to the UI dispatcher, where Invalidate refreshes the bitmap, updates
 * the measured framerate and keeps IsActive alive through a three-second timer. The commands can
 * execute only while IsActive is true, so they disable themselves once frames stop arriving. Edits
 * to quality parameters are forwarded as VideoQualityValueChanged events. Stop, also reached
 * through Dispose, undoes Start and resets the displayed statistics.
 */
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using VCEWindows8Agent;

namespace _soldeLin.ViewModel
{
    public class VideoRendererVM : ViewModelBase, IDisposable
    {
        /// <summary>
        /// If no frame arrives within this span, the activity timer fires and IsActive drops to
        /// false.
        /// </summary>
        private static readonly TimeSpan ActivityTimeout = new TimeSpan(0, 0, 3);
        /// <summary>
        /// 32 bits per pixel, so a row of a 640-pixel-wide frame spans 640 * 32 / 8 = 2560 bytes of
        /// the shared section.
        /// </summary>
        private static readonly PixelFormat ImagePixelFormat = PixelFormats.Bgr32;

        public enum VideoRendererType
        {
            Incoming,
            Preview
        }

        //video properties
        private double _aspectRatio;
        private VCEVideoDeviceDesc _desc;
        private InteropBitmap _interopSource;
        private bool _isStarted;
        private bool _isActive;
        private bool _isVisible;

        private bool _isExtendedInformationEnabled;
        private float _framerate;

        private bool _flipHorizontal;
        private bool _flipVertical;

        private DispatcherTimer _activityTimer = new DispatcherTimer();
        /// <summary>
        /// Started at construction, so the first framerate window also counts the time before Start
        /// and before the first frame.
        /// </summary>
        private Stopwatch _framerateTimer = Stopwatch.StartNew();
        private string _resolution;

        //internal counter for framerate
        private int frames;

        public VideoRendererType Type { get; set; }
        //Video quality params
        private ItemObservableCollection<QualityParam> _qualityParams;

        public VideoRendererVM()
        {
            IsVisible = true;
            this._snapshot = new DelegateCommand(x => Helpers.Snapshot.SaveBitmap((BitmapSource)Source, x.ToString()), x => IsActive);
            this._toggleFlipVertical = new DelegateCommand(x => FlipVertical = !FlipVertical, x => IsActive);
            this._toggleFlipHorizontal = new DelegateCommand(x => FlipHorizontal = !FlipHorizontal, x => IsActive);
            this._toggleVisible = new DelegateCommand(x => IsVisible = !IsVisible, x => IsActive);
            this._defaultQualityParams = new DelegateCommand(x => SetDefaultQualityParams());

            _aspectRatio = 0;
            _activityTimer.Tick += _activityTimer_Tick;
            QualityParams = new ItemObservableCollection<QualityParam>();
        }


        private DelegateCommand _snapshot;
        private DelegateCommand _toggleFlipVertical;
        private DelegateCommand _toggleFlipHorizontal;
        private DelegateCommand _toggleVisible;
        private DelegateCommand _defaultQualityParams;


        #region Commands

        public ICommand Snapshot
        {
            get { return _snapshot; }
        }

        public ICommand ToggleFlipHorizontal
        {
            get { return _toggleFlipHorizontal; }
        }

        public ICommand ToggleFlipVertical
        {
            get { return _toggleFlipVertical; }
        }

        public ICommand ToggleVisible
        {
            get { return _toggleVisible; }
        }

        public ICommand DefaultQualityParams
        {
            get { return _defaultQualityParams; }
        }

        #endregion

        #region Properties

        public bool FlipHorizontal
        {
            get { return _flipHorizontal; }
            set
            {
                SetField(ref _flipHorizontal, value, () => FlipHorizontal);
            }
        }

        public bool FlipVertical
        {
            get { return _flipVertical; }
            set
            {
                SetField(ref _flipVertical, value, () => FlipVertical);
            }
        }

        public bool IsStarted
        {
            get { return _isStarted; }
            private set
            {
                SetField(ref _isStarted, value, () => IsStarted);
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            private set
            {
                // Command availability depends on IsActive, so each command is asked to re-query
                // CanExecute only when the value actually changes.
                if (SetField(ref _isActive, value, () => IsActive))
                {
                    _snapshot.InvalidateCanExecute();
                    _toggleFlipHorizontal.InvalidateCanExecute();
                    _toggleFlipVertical.InvalidateCanExecute();
                    _toggleVisible.InvalidateCanExecute();
                    _defaultQualityParams.InvalidateCanExecute();
                }
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                SetField(ref _isVisible, value, () => IsVisible);
            }
        }

        public bool IsExtendedInformationEnabled
        {
            get { return _isExtendedInformationEnabled; }
            set
            {
                SetField(ref _isExtendedInformationEnabled, value, () => IsExtendedInformationEnabled);
            }
        }

        public float Framerate
        {
            get { return _framerate; }
            private set
            {
                SetField(ref _framerate, value, () => Framerate);
            }
        }
        

        public string Resolution
        {
            get { return _resolution; }
            private set
            {
                SetField(ref _resolution, value, () => Resolution);
            }
        }

        public InteropBitmap Source
        {
            get { return _interopSource; }
            private set
            {
                SetField(ref _interopSource, value, () => Source);
            }
        }

        public double AspectRatio
        {
            get { return _aspectRatio; }
            set { SetField(ref _aspectRatio, value, () => AspectRatio); }
        }

        #endregion

        #region QualityParams

        public bool HasQualityParams
        {
            get { return (QualityParams != null) && (QualityParams.Count > 0); }
        }
        public ItemObservableCollection<QualityParam> QualityParams
        {
            get { return _qualityParams; }
            private set
            {
                // The item change handler is moved from the old collection to the new one, so
                // edits in a replaced collection no longer raise quality events.
                if(!ReferenceEquals(value, _qualityParams)) 
                {
                    if (_qualityParams != null)
                    {
                        _qualityParams.ItemPropertyChanged -= _qualityParams_ItemPropertyChanged;
                    }

                    _qualityParams = value;

                    if (_qualityParams != null)
                    {
                        _qualityParams.ItemPropertyChanged += _qualityParams_ItemPropertyChanged;
                    }

                    OnPropertyChanged(() => QualityParams);
                    OnPropertyChanged(() => HasQualityParams);
                }
            }
        }

        public event VideoQualityValueChangedEventHandler VideoQualityValueChanged;

        public delegate void VideoQualityValueChangedEventHandler(object sender, VideoQualityEventArgs e);
        protected virtual void OnVideoQualityValueChanged(VideoQualityEventArgs e)
        {
            if (VideoQualityValueChanged != null)
            {
                VideoQualityValueChanged(this, e);
            }
        }

        private void _qualityParams_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as QualityParam;
            // Moving a value manually while the parameter is in automatic mode first takes it out
            // of auto and returns without raising the event here; a later Auto change notification
            // takes the second branch and reports the current Id, Value and Auto.
            if (e.PropertyName.Equals("Value") && item.Auto)
            {
                item.Auto = false;
                return;
            }
            else if (e.PropertyName.Equals("Value") || e.PropertyName.Equals("Auto"))
            {
                OnVideoQualityValueChanged(new VideoQualityEventArgs(item.Id, item.Value, item.Auto));
            }
        }

        private void SetDefaultQualityParams()
        {
            // Each assignment below goes through the item change handler, so every parameter that
            // changes raises its own VideoQualityValueChanged.
            var currentQualityParams = QualityParams;
            if (currentQualityParams == null)
            {
                return;
            }

            foreach (var i in currentQualityParams)
            {
                if (i.IsAutoCapability)
                {
                    i.Auto = true;
                }
                else
                {
                    i.Value = i.DefaultValue;
                }
            }
        }
        #endregion

        #region Handlers
        private void _activityTimer_Tick(object sender, EventArgs e)
        {
            StopActivity();
        }

        private void StopActivity()
        {
            _activityTimer.Stop();
            IsActive = false;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Stop();
        }
        #endregion

        #region Public
        public bool Start(VCEVideoDeviceDesc desc)
        {
            try
            {
                // The descriptor is stored before the handler is attached, because VideoFrameReady
                // ignores notifications while it is null.
                _desc = desc;
                QualityParams.Clear();
                QualityParams.AddFew(desc.QualityParams);
                OnPropertyChanged(() => HasQualityParams);
                // Wraps the engine's shared memory section instead of copying pixels; later
                // InteropBitmap.Invalidate calls re-read that same memory. The stride is Width
                // times four bytes for Bgr32.
                Source = Imaging.CreateBitmapSourceFromMemorySection(new IntPtr(desc.Handle), desc.Width, desc.Height, ImagePixelFormat, desc.Width * ImagePixelFormat.BitsPerPixel / 8, 0) as InteropBitmap;
                Resolution = String.Format("{0}x{1}", desc.Width, desc.Height);
                // Start may be called again to switch devices; the handler is attached only once,
                // so a restart does not deliver each frame twice.
                if (!IsStarted)
                {
                    VideoEvent.VideoFrameReady += VideoFrameReady;
                }

                // Width over height rounded to two decimals, e.g. 352x288 gives 1.2222, rounded to
                // 1.22, so AspectRatio becomes 1.333; other shapes keep the current AspectRatio.
                if ((Math.Round((desc.Width * 1.0) / desc.Height,2)) == 1.22)
                {
                    AspectRatio = 1.333;
                }
                 
                IsStarted = true;
            }
            catch (Exception ex)
            {
                Log.Error("Error starting video render");
                Log.Error(ex.Message);
            }
            
            return IsStarted;
        }

        

        public void Stop()
        {
            if (!IsStarted)
            {
                return;
            }

            // Stops the activity timer and clears IsActive, which disables the commands at once
            // rather than after the timeout.
            StopActivity();

            IsStarted = false;
            // Clearing _desc below also makes any notification already in flight return early in
            // VideoFrameReady.
            VideoEvent.VideoFrameReady -= VideoFrameReady;

            _desc = null;
            Source = null;

            frames = 0;
            Framerate = 0;
            Resolution = String.Empty;

            QualityParams.Clear();
            OnPropertyChanged(() => HasQualityParams);
        }

        private void VideoFrameReady(VideoEvent.VideoFrameReadyArgs args)
        {
            // Read once into a local because this handler runs on the video engine's thread while
            // Stop may clear the field on the UI thread.
            var desc = _desc;
            if (desc == null)
            {
                return;
            }

            var sourceHandle = args.Handle;
            if (sourceHandle == desc.Handle)
            {
                // BeginInvoke queues the refresh without blocking the engine's thread; the bitmap
                // and timer are touched only on the dispatcher.
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    Invalidate();
                }));
            }
        }

        private void UpdateFramerate()
        {
            frames++;
            var elapsedMillis = _framerateTimer.ElapsedMilliseconds;
            if (elapsedMillis >= 1000)
            {
                // Frames per second over the elapsed window, e.g. 31 frames in 1033 ms gives 31 *
                // 1000 / 1033 = 30.01, rounded to 30.
                Framerate = (float)Math.Round(frames * 1000.0 / elapsedMillis);
                _framerateTimer.Restart();
                frames = 0;
            }
        }

        private void Invalidate()
        {
            UpdateFramerate();

            if (_interopSource != null)
            {
                // A hidden view still counts frames and keeps IsActive, so its commands stay
                // available, but the bitmap is not redrawn.
                if (IsVisible == true)
                    _interopSource.Invalidate();

                // Stopping and restarting the timer pushes the timeout three seconds past this
                // frame, so IsActive stays true while frames keep coming.
                _activityTimer.Stop();
                _activityTimer.Interval = ActivityTimeout;
                _activityTimer.Start();
                IsActive = true;
            }
        }
        #endregion
    }
}
