/*
 * Produces the display text for a call-forwarding destination. Convert derives a party key from
 * the away number and bridge number, then picks a helper by destination type. The internal and
 * voicemail helpers share FindFriendlyName, which tries a presence lookup by that key and then the
 * current user's local extensions. Text pieces come from application resources, and a missing or
 * unlisted destination type yields an empty string.
 */
using System;
using System.Linq;
using System.Text;
using MyPhone.Notifications;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    public static class ForwardRuleConverter
    {
        #region Private Methods

        /// <summary>
        /// Returns null when no name is found, so each caller can supply its own fallback. The
        /// local-extension search runs only when the key equals the away number; a differing key
        /// with no presence entry gives null.
        /// </summary>
        static string FindFriendlyName(string awayNumber, string key)
        {
            var userPresenceInfo = AllUserPresenceInfoVM.Instance.Get(key);
            if (userPresenceInfo != null)
                return userPresenceInfo.FullName + " " + awayNumber;

            if (awayNumber != key)
                return null;

            var localExtension = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Extensions.AllLocalExtensions.FirstOrDefault(x => x.ExtensionNumber == awayNumber);
            if (localExtension != null)
                return LocalExtensionDisplayNameConverter.Convert(localExtension);

            return null;
        }

        static string ConvertInternal(string awayNumber, string key)
        {
            return FindFriendlyName(awayNumber, key) ?? App.Current.TryFindResource("FwProfileExtension") + " " + awayNumber;
        }

        static string ConvertDisconnect()
        {
            return App.Current.TryFindResource("SendBusy").ToString();
        }

        static string ConvertRebound(string awayNumber, string mobileNumber)
        {
            // When the away number is the user's own mobile, the text reads Rebound plus the
            // localized my-mobile label instead of the raw number.
            return mobileNumber != null && mobileNumber.Equals(awayNumber) ? App.Current.TryFindResource("Rebound") + " " + App.Current.TryFindResource("MyMobile") : App.Current.TryFindResource("Rebound") + " " + awayNumber;
        }

        static string ConvertExternal(string awayNumber, string mobileNumber)
        {
            return mobileNumber != null && mobileNumber.Equals(awayNumber) ? App.Current.TryFindResource("MyMobile").ToString() : App.Current.TryFindResource("ExternalNumber") + " " + awayNumber;
        }

        static string ConvertVoicemail(string awayNumber, string key, string extensionNumber)
        {
            // The user's own extension shows the my-voicemail label. Otherwise a found name comes
            // first and the suffix last (full name, away number, suffix); with no name it is the
            // suffix, then the number.
            if (extensionNumber.Equals(awayNumber))
                return App.Current.TryFindResource("MyVoiceMail").ToString();

            var friendlyName = FindFriendlyName(awayNumber, key);
            var sufix = App.Current.TryFindResource("VoiceMail");

            return friendlyName == null ? sufix + " " + awayNumber : friendlyName + " " + sufix;
        }

        #endregion

        #region Public Methods

        public static string Convert(ForwardDestinationType? awayType, string awayNumber, string bridgeNumber, string extensionNumber, string mobileNumber)
        {
            if (!awayType.HasValue)
                return String.Empty;

            var key = ChatMessagesVM.BuildPartyFromNumber(awayNumber, bridgeNumber);

            switch (awayType.Value)
            {
                case ForwardDestinationType.FD_VoiceMail:
                    return ConvertVoicemail(awayNumber, key, extensionNumber);
                case ForwardDestinationType.FD_External:
                    return ConvertExternal(awayNumber, mobileNumber);
                case ForwardDestinationType.FD_Rebound:
                    return ConvertRebound(awayNumber, mobileNumber);
                case ForwardDestinationType.FD_Internal:
                    return ConvertInternal(awayNumber, key);
                case ForwardDestinationType.FD_Disconnect:
                    return ConvertDisconnect();
            }

            return String.Empty;
        }

        #endregion
    }
}
