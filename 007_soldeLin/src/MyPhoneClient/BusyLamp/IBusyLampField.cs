using _soldeLin.ViewModel;
using System.Windows.Input;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
	/// <summary>
	/// One busy lamp key: a live lamp (BusyLampField) or an unassigned position (EmptyBLF).
	/// </summary>
	public interface IBusyLampField
	{
		UserPresenceInfo Contact { get; set; }
		string DisplayName { get; }
		string FirstName { get; }
		string Id { get; }
		ICommand LampCommand { get; }
		string LastName { get; }
		string Number { get; }
		int Position { get; }
		bool ShowStatus { get; }
		BusyLampFieldType Type { get; }
		bool IsNotLineType { get; }
	}
}
