/*
 * Builds display view models for call history records. CallHistoryVM turns a CallHistoryParty
 * record into typed values: call type, colour, start time and duration. It wraps the party and an
 * optional via party in PartyVM. PartyVM chooses the number to show from the DN type and matches
 * extensions against local groups, then remote bridged groups; otherwise it marks the contact
 * unknown. Resolve can later replace an unknown contact with a phone book match, which changes the
 * text ToString returns. SmartFormatDateTime formats a start time relative to the current day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Services;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using CallHistoryType = _soldeLin.Helpers.CallHistoryType;
using Group = MyPhone.Notifications.Group;
using DateTime = System.DateTime;

namespace _soldeLin.MyPhoneClient.CallHistory
{
	/// <summary>
	/// Immutable apart from construction; the text returned by ToString is fixed in the
	/// constructor.
	/// </summary>
	public class CallHistoryVM : ViewModelBase, ICallHistoryVM
	{
		private readonly string _presentation;

		public CallHistoryVM(CallHistoryParty party,
			ICommand addContactCommand,
			ICommand deleteCallHistoryRecordCommand,
			ICommand showOperationsCommand)
		{
			AddContactCommand = addContactCommand;
			DeleteCallHistoryRecordCommand = deleteCallHistoryRecordCommand;
			ShowOperationsCommand = showOperationsCommand;

			Id = (int)party.Id;
			CallType = (CallHistoryType)party.CallType;
			// Missed calls get the missed-calls brush and all other types get the alternate text
			// brush, both taken from MainGlobalOperationsVM at construction.
			CallColor = CallType == CallHistoryType.Missed ? MainGlobalOperationsVM.Instance.MissedCallsBrush : MainGlobalOperationsVM.Instance.AlternateTextColorBrush;
			StartTimeUTC = (DateTime) party.StartTime;
			// Duration is EndedAt minus ConnectedAt, so ring time is excluded; unanswered calls
			// have no ConnectedAt and get zero, and EndedAt is expected whenever ConnectedAt is
			// set.
			Duration = party.ConnectedAt != null ? (DateTime) party.EndedAt - (DateTime) party.ConnectedAt : TimeSpan.Zero;
            Party = new PartyVM(party.PartyDN, party.PartyDNName, party.PartyCallerId, (DnType) party.PartyDNType);
            // A via party is created only when ViaDNType is present.
            if (party.ViaDNType != null)
			{
                ViaParty = new PartyVM(party.ViaDN, party.ViaDNName, party.ViaCallerId, (DnType) party.ViaDNType);
			}

			// Example: party "Anna 101" via "Sales 800" gives "Anna 101", a line break, then "Via
			// Sales 800"; without a via party only the party text is used.
			_presentation = ViaParty == null ? Party.ToString() : string.Format("{0}\r\nVia {1}", Party, ViaParty);
		}

		public int Id { get; private set; }

		public SolidColorBrush CallColor { get; private set; }

		public CallHistoryType CallType { get; private set; }

		public TimeSpan Duration { get; private set; }

		public DateTime StartTimeUTC { get; private set; }

		public PartyVM Party { get; private set; }

		public PartyVM ViaParty { get; private set; }

		public override string ToString()
		{
			return _presentation;
		}

		static string GetTimeString(DateTime dt)
		{
			return dt.ToShortTimeString();
		}

		/// <summary>
		/// Example, with the current time Wednesday 10:00: a call today at 09:00 shows only the
		/// time; last Friday at 09:00 is 5 whole days back and shows the abbreviated day name and
		/// time; a call 9 days back shows the short date and time.
		/// </summary>
		public static string SmartFormatDateTime (DateTime d)
		{
				// The input is converted to local time before every comparison, so the day
				// boundaries are local ones.
				DateTime localDate = d.ToLocalTime();
				DateTime now = DateTime.Now;
				string res;
				// Year, month and day are compared rather than the elapsed time, so a call late
				// yesterday falls to the day-name branch even if under 24 hours old.
				if (localDate.Year == now.Year && localDate.Month == now.Month && localDate.Day == now.Day)
				{
					res = GetTimeString(localDate); //time only
				}
				else if ((now - localDate).Days <= 7)
				{
					// day of week and time
					res = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)localDate.DayOfWeek].Substring(0, 3) + " " + GetTimeString(localDate);
				}	
				else
				{
					// date and time
					res = localDate.ToString("d", Thread.CurrentThread.CurrentCulture) + " " + GetTimeString(localDate);
				}

				return res;
		}

		public ICommand AddContactCommand { get; private set; }

		public ICommand DeleteCallHistoryRecordCommand { get; private set; }

		public ICommand ShowOperationsCommand { get; private set; }
	}

	/// <summary>
	/// The contact, the unknown flag and the presentation can change after construction through
	/// Resolve.
	/// </summary>
	public class PartyVM : IPartyVM
	{
		private string _presentation;
		/// <summary>
		/// Set for SpecialMenu parties so the presentation gets the " -&gt; VM" suffix.
		/// </summary>
		private readonly bool isSpecialMenu;

		public PhoneBookContact Contact { get; private set; }

		public bool IsContactUnknown { get; private set; }

		public string OtherPartyNumber { get; private set; }
		
		public PartyVM(string PartyDN, string PartyDNName, string PartyCallerId, DnType PartyDNType)
		{
			isSpecialMenu = PartyDNType == DnType.SpecialMenu;

		    // Service parties are shown by DN name, external lines by caller id, and all other
		    // types by DN.
		    switch (PartyDNType)
		    {
                case DnType.Service:
                    OtherPartyNumber = PartyDNName;
		            break;
                case DnType.ExternalLine:
                    OtherPartyNumber = PartyCallerId;
                    break;
                default:
		            OtherPartyNumber = PartyDN;
		            break;

		    }

            string name = PartyDNName;

			// Only Extension parties are looked up in groups, local first and then remote; a local
			// match wins even if a remote group has the same number.
			if (PartyDNType == DnType.Extension)
			{
				GroupMember groupMember = LookupLocalExtension(OtherPartyNumber);

				if (groupMember != null)
				{
					// A local match is built with id -1 and no bridge; the presentation still uses
					// the record's DN name, not the group member's name.
					Contact = new PhoneBookContact(-1, groupMember.FirstName, groupMember.LastName, groupMember.MobileNumber, OtherPartyNumber, groupMember.ExtensionNumber, null);
					updatePresentation(name);
					return;
				}

				Tuple<GroupMember, string> remoteExtension = LookUpRemoteExtension(OtherPartyNumber);
				if (remoteExtension != null)
				{
					GroupMember remoteMember = remoteExtension.Item1;
					string bridge = remoteExtension.Item2;

					Contact = new PhoneBookContact(-1, remoteMember.FirstName, remoteMember.LastName, remoteMember.MobileNumber, OtherPartyNumber, remoteMember.ExtensionNumber, bridge);
					
					// A remote match builds its text from the contact's full name or company
					// followed by the number, bypassing updatePresentation.
					_presentation = Contact.FullNameOrCompany + " " + OtherPartyNumber;
					return;
				}
			}

			IsContactUnknown = true;
			// An unknown contact uses the DN name as first name, or the number when the name is
			// null or empty.
			Contact = new PhoneBookContact { Number = OtherPartyNumber, FirstName = string.IsNullOrEmpty(name) ? OtherPartyNumber : name };
			updatePresentation(name);
		}

		/// <summary>
		/// Example: name "Reception" with number "100" gives "Reception 100"; name "100" gives
		/// "100"; a SpecialMenu party also gets " -&gt; VM" appended.
		/// </summary>
		void updatePresentation(string name)
		{
			// When name is null the number alone is shown.
			if (name == null)
				name = OtherPartyNumber;
			var sb = new System.Text.StringBuilder(@name);

			if (!string.Equals(name, OtherPartyNumber))
				sb.Append(" " + OtherPartyNumber);

			if (isSpecialMenu)
				sb.Append(" -> VM");

			_presentation = sb.ToString();
		}

		public async System.Threading.Tasks.Task Resolve()
		{
			// Only unknown contacts are looked up, and only when the current presentation contains
			// a dialable character.
			if (IsContactUnknown && isNumber(_presentation))
			{
				//Try to resolve name from phone book
				PhoneBookService service = App.GetServices().GetPhoneBookService();
				// A null result leaves the unknown contact and its text unchanged.
				PhoneBookContact bestMatch = await service.FetchBestContactByNumber(OtherPartyNumber);
				if (bestMatch != null)
				{
					Contact = bestMatch;
					IsContactUnknown = false;
					updatePresentation(bestMatch.FullNameOrCompany);
				}
			}
		}

		bool isNumber(string str)
		{
			// The pattern is unanchored, so one digit, +, (, ), -, * or # anywhere in the string
			// is enough for a match.
			Regex r = new Regex("[0-9+\\(\\-)\\*\\#]+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			return r.IsMatch(str);
		}

		/// <summary>
		/// Searches local groups in order and returns the first member with that extension number,
		/// or null.
		/// </summary>
		private GroupMember LookupLocalExtension(string number)
		{
			foreach (Group group in App.Channel.LocalGroups.Items)
			{
				GroupMember foundContact = group.Members.Items.Find(m => m.ExtensionNumber == number);
				if (foundContact != null)
					return foundContact;
			}
			return null;
		}

		static Tuple<GroupMember, string> LookUpRemoteExtension(string otherPartyNumber)
		{
			// A remote group is a candidate when it has no prefix or the number starts with its
			// prefix.
			IEnumerable<Groups> matchingCandidates = App.Channel.RemoteGroups.Where(x => string.IsNullOrEmpty(x.Prefix) || otherPartyNumber.StartsWith(x.Prefix));

			foreach (var remoteGroup in matchingCandidates)
			{
				foreach (var g in remoteGroup.Items)
				{
					// Example: prefix "8" and member extension "101" match the number "8101".
					var contact = g.Members.Items.Find(m => remoteGroup.Prefix + m.ExtensionNumber == otherPartyNumber);
					if (contact != null)
					{
						// The bridge number travels with the member so the contact records which
						// bridge it was found through.
						return Tuple.Create(contact, remoteGroup.BridgeNumber);
					}
				}
			}

			return null;
		}

		public override string ToString()
		{
			return _presentation;
		}
	}
}
