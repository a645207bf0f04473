/*
 * Supplies the list of capture devices offered for selection and the selected entry. Refresh asks
 * the engine for its video devices, keeps capture devices whose guid begins with "Desktop", and
 * wraps them with two built-in entries whose names come from the resource loader: a no-video entry
 * first and a global capture entry last. A command triggers that refresh.
 */
using _soldeLin.Helpers.Concurrent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Telerik.Windows.Controls;
using VCEWindows8Agent;

namespace _soldeLin.ViewModel
{
    public class VideoSettingsVM : ViewModelBase
    {        
        public const string NoVideoGuid = "<not used guid>";
        public const string LogoGuid = "Logo";
        public const string DesktopDeviceGuid = "Desktop";
        public const string GlobalDeviceGuid = "GlobalCapture";
        private VCEVideoDeviceInfo _noVideoDevice;
        private VCEVideoDeviceInfo _globalCaptureVideoDevice;
        private string _selectedCaptureDevice;
        private List<VCEVideoDeviceInfo> _captureDeviceList = new List<VCEVideoDeviceInfo>();
        public VideoSettingsVM(IResourceLoader resourceLoader)
        {
            // The no-video entry uses LogoGuid as its guid.
            _noVideoDevice = new VCEVideoDeviceInfo
            {
                name = resourceLoader.GetString("NoVideo"),
                guid = VideoSettingsVM.LogoGuid,
                isCapture = true
            };
            _globalCaptureVideoDevice = new VCEVideoDeviceInfo
            {
                name = resourceLoader.GetString("GlobalCaptureDevice"),
                guid = GlobalDeviceGuid,
                isCapture = true
            };                
            this.SelectedCaptureDevice = VideoSettingsVM.NoVideoGuid;                        
        }

        public void Refresh()
        {
            // StartsWith is case-sensitive, so only guids beginning exactly with "Desktop" are
            // kept.
            List<VCEVideoDeviceInfo> devices = VCEBizInterface.GetVideoDeviceList().Where(x=>x.isCapture && x.guid.StartsWith(DesktopDeviceGuid)).ToList();
                                    
            // Built-in entries are added around the filtered devices each time, so the list always
            // begins with no-video and ends with global capture.
            devices.Insert(0, _noVideoDevice);
            devices.Add(_globalCaptureVideoDevice);
            // A new list instance is assigned on each refresh rather than changing the current one
            // in place.
            this.CaptureDeviceList = devices;
        }        

        #region Commands
        public ICommand RefreshVideoDevices
        {
            get
            {
                // A new command object is built on every read of the property; each one simply
                // calls Refresh.
                return new DelegateCommand(x =>
                {
                    Refresh();
                });
            }
        }        
        #endregion

        /// <summary>
        /// Capture device list
        /// </summary>  
        public List<VCEVideoDeviceInfo> CaptureDeviceList
        {
            get
            {
                return _captureDeviceList;
            }
            private set
            {
                SetField(ref _captureDeviceList, value, () => CaptureDeviceList);
            }
            
        }

        /// <summary>
        /// Selected capture device
        /// </summary>        
        public string SelectedCaptureDevice
        {
            get
            {
                return _selectedCaptureDevice;
            }
            set
            {
                SetField(ref _selectedCaptureDevice, value, () => SelectedCaptureDevice);
            }
        }        
    }
}
