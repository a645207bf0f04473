/*
 * Declares a view model holding the user's local connections in an observable collection, with
 * methods to add one from a LocalConnection, look one up by numeric id or by call-id string,
 * update, remove, and clear all.
 */
using MyPhone.Notifications;
using _soldeLin.ViewModel;
using System.Collections.ObjectModel;
using _soldeLin.Model;

namespace _soldeLin.MyPhoneClient.MyConnections
{
    public interface IMyConnectionsVM
    {
        ObservableCollection<MyPhoneLocalConnection> MyPhoneLocalConnections { get; }
        MyPhoneLocalConnection AddMyPhoneLocalConnection(LocalConnection localConnection);
        void Clear();
        MyPhoneLocalConnection GetLocalConnectionByCallIdStr(string callIdStr);
        MyPhoneLocalConnection GetLocalConnectionById(int id);
        void RemoveLocalConnection(MyPhoneLocalConnection localConnection);
        void UpdateLocalConnection(LocalConnection localConnection);
    }
}
