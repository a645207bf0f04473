/*
 * Lets the user edit one busy lamp field slot and sends the user's whole lamp layout to the
 * server. SetLampViewModel or SetNewLampViewModel must be called before the OK button is used,
 * because Validate and btnOk_Click read ViewModel. On OK, the current profile's lamp list is
 * copied into XML. The edited position is then replaced, added or removed, and the result is sent
 * as a RequestSetSharedBlfs over App.Channel. Error messages go through _currentMessageWindow, so
 * this window keeps at most one of them open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using _soldeLin.ExtendedControls;
using _soldeLin.MyPhoneClient.BusyLamp;
using _soldeLin.ViewModel;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for BlfSettingsWindow.xaml
    /// </summary>
    public partial class BlfSettingsWindow : MyWindow, INotifyPropertyChanged
    {
        public BlfSettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaced as a whole on each Set call, with OnPropertyChanged raised so that bindings
        /// pick up the new instance.
        /// </summary>
        public BLFSettingsViewModel ViewModel { get; private set; }

        /// <summary>
        /// The message window last opened by ShowErrorMessage; it is kept so it can be closed
        /// before another opens or before the view model changes.
        /// </summary>
        private MessageWindow _currentMessageWindow;

        private void CloseCurrentMessageWindow()
        {
            if (_currentMessageWindow == null)
            {
                return;
            }

            _currentMessageWindow.Close();
            // Clearing the field makes a second call a no-op.
            _currentMessageWindow = null;
        }

        private void ShowErrorMessage(string messageResourceKey)
        {
            CloseCurrentMessageWindow();

            // The argument is a resource key, not display text. The message window is owned by the
            // application's main window, not by this window.
            _currentMessageWindow = new MessageWindow(
                   this.TryFindResource("MainTitle").ToString(),
                   this.TryFindResource(messageResourceKey).ToString(),
                   Application.Current.MainWindow,
                   false
               );

            _currentMessageWindow.Show();
        }

        public void SetLampViewModel(BusyLampField lamp)
        {
            // Any earlier error message is closed first, so it does not stay open after a new lamp
            // is loaded.
            CloseCurrentMessageWindow();
            ViewModel = new BLFSettingsViewModel(lamp);
            OnPropertyChanged("ViewModel");
        }

        /// <summary>
        /// For an empty slot, where only the position is known.
        /// </summary>
        public void SetNewLampViewModel(int position)
        {
            CloseCurrentMessageWindow();
            ViewModel = new BLFSettingsViewModel(position);
            OnPropertyChanged("ViewModel");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        #region WindowStyle

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
        }
        #endregion

        /// <summary>
        /// Maps a queue status id to the dial code held in the current profile's system parameters.
        /// Any other id returns an empty string.
        /// </summary>
        string GetQueueLoginLogoutDialCode(string id)
        {
            var systemParameters = DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters;

            switch (id)
            {
                case "LOGGEDINQUEUE":
                    return systemParameters.LoggedInQueue;
                case "LOGGEDOUTQUEUE":
                    return systemParameters.LoggedOutQueue;
            }

            return "";
        }

        /// <summary>
        /// The output is built in two passes. Every existing lamp is copied unchanged, then the
        /// view model's position is applied on top. For example, with existing positions 1 and 2:
        /// EmptyBLF at position 2 leaves only 1, and SpeedDial at position 5 adds a third entry.
        /// </summary>
        public string PrepareXmlString(IEnumerable<BusyLampField> blfs, BLFSettingsViewModel vm)
        {
            var phoneDevice = new GeneratedFromXsd.PhoneDevice();

            foreach (var lampField in blfs)
            {
                var blf = new GeneratedFromXsd.BLF()
                {
                    BLFNo = lampField.Position,
                    BLFType = lampField.Type.ToXsdEnum(),
                    BLFTypeID = (int)lampField.Type,
                    Value = lampField.Type != BusyLampFieldType.CustomSpeedDial
                        ? lampField.Number
                        : string.Join("\n", new[] { lampField.Number, lampField.FirstName, lampField.LastName })
                };

                // ID is the contact's ID for BLF and SpeedDial, the stored status id for
                // QueueLogin, and "-1" for every other type.
                if (lampField.Type == BusyLampFieldType.BLF || lampField.Type == BusyLampFieldType.SpeedDial)
                {
                    blf.ID = lampField.Contact.ID.ToString();
                }
                else if (lampField.Type == BusyLampFieldType.QueueLogin)
                {
                    blf.ID = lampField.Id;
                    // Overrides the Value set above with the dial code for the stored status.
                    blf.Value = GetQueueLoginLogoutDialCode(lampField.Id);
                }
                else
                {
                    blf.ID = "-1";
                }

                phoneDevice.BLFS.Add(blf);
            }

            // EmptyBLF clears the slot. Only the first entry at that position is removed, and
            // nothing is added.
            if (vm.LampType == BusyLampFieldTypeViewModel.EmptyBLF)
            {
                var blf = phoneDevice.BLFS.FirstOrDefault(x => x.BLFNo == vm.Position);
                if (blf != null)
                {
                    phoneDevice.BLFS.Remove(blf);
                }
            }
            else
            {
                var blf = phoneDevice.BLFS.FirstOrDefault(x => x.BLFNo == vm.Position);
                if (blf == null)
                {
                    blf = new GeneratedFromXsd.BLF();
                    phoneDevice.BLFS.Add(blf);
                }

                // Any type other than EmptyBLF is expected to carry a model value here.
                var type = vm.LampType.Model.Value;
                blf.BLFNo = vm.Position;
                blf.BLFType = type.ToXsdEnum();
                blf.BLFTypeID = (int)type;
                switch (type)
                {
                    case BusyLampFieldType.BLF:
                    case BusyLampFieldType.SpeedDial:
                        blf.Value = vm.SelectedExtension.ExtensionNumber;
                        blf.ID = vm.SelectedExtension.ID.ToString();
                        break;
                    case BusyLampFieldType.CustomSpeedDial:
                        blf.Value = string.Join("\n", new[] { vm.Number, vm.FirstName, vm.LastName });
                        blf.ID = "-1";
                        break;
                    case BusyLampFieldType.SharedParking:
                        blf.Value = vm.SharedParking;
                        blf.ID = "-1";
                        break;
                    case BusyLampFieldType.QueueLogin:
                        blf.Value = GetQueueLoginLogoutDialCode(vm.QueueStatus);
                        blf.ID = vm.QueueStatus;
                        break;
                    case BusyLampFieldType.ProfileStatus:
                        // The value is the profile dial code prefix followed directly by the
                        // chosen profile, with no separator.
                        blf.Value = DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.DialCodeProfile + vm.Profile;
                        blf.ID = "-1";
                        break;
                    default:
                        // An unhandled type throws, so no request is built.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Removes the XML declaration and both namespace declarations by exact text match.
            // Output that differs in quoting or spacing keeps them.
            var plainStr = phoneDevice.Serialize()
                .Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "")
                .Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                .Replace(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");

            return plainStr;
        }

        /// <summary>
        /// CustomSpeedDial needs a number plus at least one name. BLF and SpeedDial need a selected
        /// extension; if it is missing, the method returns false without showing a message.
        /// </summary>
        protected override bool Validate()
        {
            if (ViewModel.LampType.Model == BusyLampFieldType.CustomSpeedDial)
            {
                if (string.IsNullOrWhiteSpace(ViewModel.Number))
                {
                    ShowErrorMessage("NumberShouldNotBeEmpty");
                    return false;
                }

                if (string.IsNullOrWhiteSpace(ViewModel.FirstName) && string.IsNullOrWhiteSpace(ViewModel.LastName))
                {
                    ShowErrorMessage("FirstNameOrLastNameShouldNotBeEmpty");
                    return false;
                }
            }

            if ((ViewModel.LampType.Model == BusyLampFieldType.BLF || ViewModel.LampType.Model == BusyLampFieldType.SpeedDial)
                && ViewModel.SelectedExtension == null)
            {
                return false;
            }

            return true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // If validation fails or the license is not professional, the click does nothing and
            // the window stays open.
            if (!Validate() || !DialPadOperationsVM.Instance.CurrentUserProfileInfo.IsProfessionalLicense)
            {
                return;
            }

            var xmlString = PrepareXmlString(DialPadOperationsVM.Instance.CurrentUserProfileInfo.BusyLampFields, ViewModel);

            var request = new MyPhone.Notifications.RequestSetSharedBlfs() { SharedBlfs = xmlString };
            // With no channel, the window closes without sending anything.
            if (App.Channel == null)
            {
                Close();
                return;
            }

            try
            {
                var response = App.Channel.Request(request) as MyPhone.Notifications.ResponseAcknowledge;
                if (response != null)
                {
                    // An explicit failure is logged and the window stays open. A response of
                    // another type, or an exception, still reaches Close.
                    if (!response.Success.Value)
                    {
                        Log.Info(response.Message);
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Info(exc.ToString());
            }

            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passing null signals that all properties may have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
