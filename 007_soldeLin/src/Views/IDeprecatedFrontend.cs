/*
 * Declares frontend callbacks that refresh the line status message and show a validation message
 * for several IP phone registrations.
 */
using System.Collections.Generic;

using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.Views
{
    public interface IDeprecatedFrontend
    {
        void UpdateLineStatusMessage();
        void ShowMultipleIPPhoneRegistrationValidationMessage(List<DeviceRegistration> ctiRegistrations);
    }
}
