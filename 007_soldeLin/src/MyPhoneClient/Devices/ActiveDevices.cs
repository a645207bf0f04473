using System.Collections.Generic;
using System.Linq;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using _soldeLin.ViewModel;
using _soldeLin.Views;

namespace _soldeLin.MyPhoneClient.Devices
{
    /// <summary>
    /// The phones registered on the user's extension, as the server reports them. In CTI mode
    /// the desk phone to drive follows them: a single registration is handed to the CTI command,
    /// several are offered to the user to choose one; a removed one ends the phone's control.
    /// </summary>
    public class ActiveDevices : IActiveDevices
    {
        private readonly IDeprecatedFrontend _frontend;
        private readonly IBiz _biz;
        private Registrations _registrations = new Registrations();

        public ActiveDevices()
        {
        }

        public ActiveDevices(IDeprecatedFrontend frontend, IBiz biz)
        {
            _frontend = frontend;
            _biz = biz;
        }

        /// <summary>
        /// Registrations that have not expired.
        /// </summary>
        public int ValidRegistrationsCount()
        {
            var now = System.DateTime.UtcNow;
            // A null ExpiresAt counts as never expiring. The comparison is against UtcNow, so
            // ExpiresAt is read as UTC.
            return _registrations.Items.Count(x => x.ExpiresAt == null || (System.DateTime)x.ExpiresAt > now);
        }

        public void ProcessDeviceRegistrations(MyExtensionInfo extensionInfo)
        {
            var update = extensionInfo.ActiveDevices;
            if (update == null)
                return;

            // A full update replaces the list. The deep copy means the stored list shares no
            // objects with the message, so later merges leave the message untouched.
            if (update.Action == ActionType.FullUpdate)
                _registrations = ProtoBuf.Serializer.DeepClone(update);
            else
                JoinTool.Merge(ref _registrations, update);

            // Built without a frontend, the registrations are tracked but nothing goes to CTI or
            // the UI.
            if (_frontend == null)
                return;

            if (_biz != null && _biz.IsProfilesUsingCTI && App.CTICommand != null)
            {
                // Removals come from this update only, so each one is passed once.
                var removed = update.Items.Where(x => x.Action == ActionType.Deleted).ToList();
                foreach (var registration in removed)
                    App.CTICommand.OnRegistrationUpdate(registration);

                var current = _registrations.Items.Where(x => x.Action != ActionType.Deleted).ToList();
                if (current.Count == 1)
                {
                    // The sole registration is marked FullUpdate before it is handed over. This
                    // also changes the stored item.
                    current[0].Action = ActionType.FullUpdate;
                    App.CTICommand.OnRegistrationUpdate(current[0]);
                }
                else if (current.Count > 1 && update.Items.Any(x => x.Action != ActionType.Deleted))
                {
                    _frontend.ShowMultipleIPPhoneRegistrationValidationMessage(current.Select(ToDeviceRegistration).ToList());
                }
            }
            _frontend.UpdateLineStatusMessage();
        }

        private static DeviceRegistration ToDeviceRegistration(Registration registration)
        {
            MyPhoneCTI.SipURI contact;
            MyPhoneCTI.SipURI.TryParse(registration.Contact, out contact);
            // A null expiry becomes DateTime.MaxValue and a null Id becomes 0.
            var expires = registration.ExpiresAt == null ? System.DateTime.MaxValue : (System.DateTime)registration.ExpiresAt;
            return new DeviceRegistration(contact, expires, registration.Id ?? 0, registration.SourceAddress, registration.UserAgent, ActionType.FullUpdate);
        }
    }
}
