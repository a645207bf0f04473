/*
 * Declares a view model that exposes a ContactTypeVM.
 */
using _soldeLin.MyPhoneClient;

namespace _soldeLin.ViewModel
{
    public interface IHasContactTypeVM
    {
        ContactTypeVM ContactType { get; }
    }
}
