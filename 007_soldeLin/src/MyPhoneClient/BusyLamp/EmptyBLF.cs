/*
 * Fills a slot that has no configured lamp. It keeps only a position and a settable Contact,
 * returns empty text, has no command and type NotSet, and always reports ShowStatus and
 * IsNotLineType as true.
 */
using _soldeLin.ViewModel;
using System.Windows.Input;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
	public class EmptyBLF : IBusyLampField
	{
		public EmptyBLF(int position)
		{
			Position = position;
		}

		public UserPresenceInfo Contact { get; set; }

		public string DisplayName => string.Empty;

		public string FirstName => string.Empty;

		public string Id => string.Empty;

		public ICommand LampCommand => null;

		public string LastName => string.Empty;

		public string Number => string.Empty;

		public int Position { get; }

		public bool ShowStatus => true;

		public BusyLampFieldType Type => BusyLampFieldType.NotSet;

		public bool IsNotLineType => true;
	}
}
