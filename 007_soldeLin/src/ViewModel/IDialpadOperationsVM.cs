/*
 * Declares a dialpad view model exposing the current user's profile view model.
 */
using _soldeLin.MyPhoneClient;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    public interface IDialpadOperationsVM
    {
        IMyPhoneVM CurrentUserProfileInfo{get;}        
    }

}
