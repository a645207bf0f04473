using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
	/// <summary>
	/// A participant of a scheduled conference or web meeting as the schedule views list it: a
	/// name with the number it is called on (an extension or an outside number) and its e-mail
	/// for the invitation.
	/// </summary>
	public class SimpleConferenceParticipantVM : BaseNotifyPropertyChanged
	{
		private string _name;
		private string _number;
		private string _email;
		private bool _isExtension;

		public string Name
		{
			get { return _name; }
			set { SetField(ref _name, value, "Name"); }
		}

		public string Number
		{
			get { return _number; }
			set { SetField(ref _number, value, "Number"); }
		}

		public string Email
		{
			get { return _email; }
			set { SetField(ref _email, value, "Email"); }
		}

		public bool IsExtension
		{
			get { return _isExtension; }
			set { SetField(ref _isExtension, value, "IsExtension"); }
		}
	}
}
