/*
 * Holds one extension's data for display, and derives FullName, FullNameRev and DisplayName from
 * the first and last names. Property change events fire only for real changes. SortMode is the
 * only public setter, and changing it recomputes the derived names.
 */
using System;
using System.ComponentModel;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhone.Notifications;


namespace _soldeLin.ViewModel
{
	public class LocalExtensionInfo : BaseNotifyPropertyChanged , ILocalExtensionInfo
	{
		string _firstName = String.Empty;
		string _lastName = String.Empty;
		string _fullFirstLast = String.Empty;
		string _fullLastFirst = String.Empty;

		string _displayName = String.Empty;

		ActionType _action;

		PresenceColumnOrder _sortMode;

		public ActionType Action
		{
			get { return _action; }
			private set { if (_action != value) { _action = value; OnPropertyChanged("Action"); } }
		}

		public string FirstName
		{
			get { return _firstName; }
			private set { if (_firstName != value) { _firstName = value; OnPropertyChanged("FirstName"); CalculateProperties(); } }
		}

		public string LastName
		{
			get { return _lastName; }
			private set {if (_lastName != value) {_lastName = value; OnPropertyChanged("LastName");CalculateProperties();} }
		}

		public string FullName
		{
			get { return _fullFirstLast; }
			private set { if (_fullFirstLast != value) { _fullFirstLast = value; OnPropertyChanged("FullName"); } }
		}
		public string FullNameRev
		{
			get { return _fullLastFirst; }
			private set { if (_fullLastFirst != value) { _fullLastFirst = value; OnPropertyChanged("FullNameRev"); } }
		}
		public string DisplayName
		{
			get { return _displayName; }
			private set { if (_displayName != value) { _displayName = value; OnPropertyChanged("DisplayName"); } }
		}

		int _id;
		public int ID
		{
			get { return _id; }
			private set { if (_id != value) { _id = value; OnPropertyChanged("ID"); } }
		}

		string _number;
		public string ExtensionNumber
		{
			get { return _number; }
			private set { if (_number != value) { _number = value; OnPropertyChanged("ExtensionNumber"); } }
		}

		string _mobileNumber;
		public string MobileNumber
		{
			get { return _mobileNumber; }
			private set { if (_mobileNumber != value) { _mobileNumber = value; OnPropertyChanged("MobileNumber"); } }
		}

		DnType _dnType;
		public DnType Type
		{
			get { return _dnType; }
			private set { if (_dnType != value) { _dnType = value; OnPropertyChanged("Type"); } }
		}

		public PresenceColumnOrder SortMode
		{
			get { return _sortMode; }
			// SortMode raises no change event of its own; only the derived name properties it
			// changes notify.
			set { if (_sortMode != value) { _sortMode = value; CalculateProperties(); } }
		}

		/// <summary>
		/// If one name is empty or null, all three derived names equal the other name. Otherwise,
		/// for "Ann" and "Lee", FullName is "Ann Lee" and FullNameRev is "Lee Ann". DisplayName is
		/// "Lee Ann" in LastNameFirstName mode and "Ann Lee" in any other mode.
		/// </summary>
		private void CalculateProperties()
		{
			if (String.IsNullOrEmpty(FirstName))
			{
				FullName = LastName;
				FullNameRev = LastName;
				DisplayName = LastName;
				return;
			}
			if (String.IsNullOrEmpty(LastName))
			{
				FullName = FirstName;
				FullNameRev = FirstName;
				DisplayName = FirstName;
				return;
			}

			FullName = FirstName + " " + LastName;
			FullNameRev = LastName + " " + FirstName;
			DisplayName = SortMode == PresenceColumnOrder.LastNameFirstName ? FullNameRev : FullName;
		}

		public LocalExtensionInfo(PresenceColumnOrder sortMode, ActionType action, String firstName, String lastName, int id, String number, String mobileNumber, DnType dnType)
		{
			// SortMode is set before the names, so the recalculation run by the FirstName and
			// LastName setters already uses the right order. Once LastName is set, the derived
			// names are complete.
			SortMode = sortMode;
			Action = action;
			FirstName = firstName;
			LastName = lastName;
			ID = id;
			ExtensionNumber = number;
			MobileNumber = mobileNumber;
			Type = dnType;
		}
	}
}
