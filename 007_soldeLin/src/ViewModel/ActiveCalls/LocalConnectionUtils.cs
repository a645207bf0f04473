using System;
using System.Collections.Generic;
using System.Linq;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel.ActiveCalls
{
    /// <summary>
    /// Operations on the phone system's local connections (legs of calls) shown in the active
    /// calls and presence views.
    /// </summary>
    public static class LocalConnectionUtils
    {
        /// <summary>
        /// What the server lets the user do with the connection, as a bit mask (0 when it sent
        /// none).
        /// </summary>
        public static int UpdateConnectionCapabilities(LocalConnection lc)
        {
            return lc.CallCapabilitiesMask ?? 0;
        }

        /// <summary>
        /// The connections ringing at the extension, from the calls the user sees.
        /// </summary>
        public static List<LocalConnection> GetRingingCalls(string extensionNumber)
        {
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            if (profile == null || profile.ActiveCallsVM == null || string.IsNullOrEmpty(extensionNumber))
                return new List<LocalConnection>();

            return profile.ActiveCallsVM.ActiveCalls
                .SelectMany(call => call.Connections)
                .Where(lc => lc.OwnerDn == extensionNumber && lc.State == LocalConnectionState.Ringing)
                .ToList();
        }

        /// <summary>
        /// Asks the server to bring the ringing connection to the user's phone.
        /// </summary>
        public static void Pickup(LocalConnection lc)
        {
            if (lc == null || App.Channel == null || !App.Channel.IsAuthenticated)
                return;
            try
            {
                var response = App.Channel.Request(new RequestPickupCall { LocalConnectionId = lc.Id }) as ResponseAcknowledge;
                if (response != null && response.Success == false)
                    Log.Error(response.Message);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }
    }
}
