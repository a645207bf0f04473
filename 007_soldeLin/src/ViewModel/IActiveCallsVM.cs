using System.Collections.Generic;
using System.Collections.ObjectModel;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
	/// <summary>
	/// The calls going on in the phone system, kept from the server's pushes about the user's own
	/// extension, parkings, IVRs, group members and queues.
	/// </summary>
	public interface IActiveCallsVM
	{
		ObservableCollection<IActiveCallInfo> ActiveCalls { get; }

		void ACUpdate(Groups grps);
		void ACUpdate(Parkings prks);
		void ACUpdate(IVRs ivrs);
		void ACUpdate(MyExtensionInfo myInfo);

		/// <summary>
		/// Connections of one queue call, keyed by the queue's call id.
		/// </summary>
		void UpdateQueueCallConnections(string callid, List<LocalConnection> lc_list);
	}
}
