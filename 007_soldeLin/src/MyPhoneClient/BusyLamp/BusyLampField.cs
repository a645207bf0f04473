/*
 * Holds one configured lamp: its slot position, type, number, names and the command it runs. Only
 * Contact raises a change notification, through SetField, so presence updates can replace the
 * contact on a lamp that is already shown.
 */
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel;
using System.Windows.Input;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
	public class BusyLampField : ViewModelBase, IBusyLampField
	{
		private UserPresenceInfo _contact;

		public UserPresenceInfo Contact
		{
			get { return _contact; }
			set { SetField(ref _contact, value, () => Contact); }
		}

		public BusyLampFieldType Type { get; set; }
		public bool IsNotLineType => Type != BusyLampFieldType.Line;
		public string Id { get; set; }
		public string Number { get; set; }
		public ICommand LampCommand { get; set; }
		public string DisplayName { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public int Position { get; set; }

		public bool ShowStatus { get; set; }
	}
}
