/*
 * Exposes the current user's web meeting permission, address and login from the dial pad view
 * model's profile, read fresh on each access.
 */
using _soldeLin.ViewModel;

namespace _soldeLin.ViewModel.WebMeeting
{
    public static class WebMeetingCredentials
    {
        public static bool CanUseWebMeeting
        {
            // With no profile loaded, web meeting use is reported as not allowed.
            get { return DialPadOperationsVM.Instance.CurrentUserProfileInfo != null && DialPadOperationsVM.Instance.CurrentUserProfileInfo.CanUseWebMeeting; }
        }

        public static string WebMeetingUrl
        {
            // Each string getter returns an empty string when no profile is loaded, instead of
            // dereferencing a missing profile.
            get { return DialPadOperationsVM.Instance.CurrentUserProfileInfo != null ? DialPadOperationsVM.Instance.CurrentUserProfileInfo.WebMeetingUrl : string.Empty; }
        }

        public static string UserName
        {
            get
            {
                // The user name is taken from the profile's email address.
                return DialPadOperationsVM.Instance.CurrentUserProfileInfo != null
                    ? DialPadOperationsVM.Instance.CurrentUserProfileInfo.Email
                    : string.Empty; ;
            }
        }

        public static string Password
        {
            get
            {
                return DialPadOperationsVM.Instance.CurrentUserProfileInfo != null
                    ? DialPadOperationsVM.Instance.CurrentUserProfileInfo.WebMeetingPassword
                    : string.Empty;
            }
        }
    }
}
