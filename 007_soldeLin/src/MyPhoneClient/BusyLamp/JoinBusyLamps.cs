/*
 * Turns the lamp settings XML string into BusyLampField objects on the user's profile and keeps
 * them in step with presence, parking and forwarding-profile changes. Update rebuilds the whole
 * list when the string changes. Presence add and remove events from the shared
 * AllUserPresenceInfoVM rebind contacts, and ParkingsUpdated and ForwardingProfilesUpdated refresh
 * only lamps of their type. Queue and profile lamps send a RequestChangeStatus over App.Channel.
 * Dispose removes the subscriptions held on the shared presence instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using _soldeLin.Annotations;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using Telerik.Windows.Controls;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
	internal class JoinBusyLamps : IJoinBusyLamps, IDisposable
	{
		private readonly ICommand _defaultBusyLampCommand;
		/// <summary>
		/// These static handlers ignore the command parameter, so every queue lamp of the same kind
		/// sends the same request.
		/// </summary>
		private readonly ICommand _queueLoginCommand = new DelegateCommand(QueueLogin);
		private readonly ICommand _queueLogoutCommand = new DelegateCommand(QueueLogout);
		private readonly ICommand _setProfileCommand;
		private string _stringBlf;
		private readonly IMyPhoneVM _profileInfo;

		public JoinBusyLamps([NotNull] ICommand defaultBusyLampCommand, [NotNull] IMyPhoneVM profileInfo)
		{
			_setProfileCommand = new DelegateCommand(SetProfile);
			_profileInfo = profileInfo;
			_defaultBusyLampCommand = defaultBusyLampCommand;
			AllUserPresenceInfoVM.Instance.UserPresenceAdded += Instance_UserPresenceAdded;
			AllUserPresenceInfoVM.Instance.UserPresenceRemoved += Instance_UserPresenceRemoved;
		}

		public void Dispose()
		{
			AllUserPresenceInfoVM.Instance.UserPresenceAdded -= Instance_UserPresenceAdded;
			AllUserPresenceInfoVM.Instance.UserPresenceRemoved -= Instance_UserPresenceRemoved;
		}

		void Instance_UserPresenceAdded(object sender, UserPresenceInfo e)
		{
			// Presences with a bridge number are never bound to lamps.
			if (!string.IsNullOrEmpty(e.BridgeNumber))
				return;

			// Lamps are matched by Number against the extension number, so every matching lamp,
			// whatever its type, gets the new contact.
			foreach (BusyLampField lamp in _profileInfo.BusyLampFields.Where(x => x.Number == e.ExtensionNumber))
			{
				lamp.Contact = e;
			}
		}

		void Instance_UserPresenceRemoved(object sender, UserPresenceInfo e)
		{
			// The comparison is by reference, so only lamps holding this exact removed instance
			// are rebound.
			foreach (BusyLampField lamp in _profileInfo.BusyLampFields.Where(x => x.Contact == e))
			{
				lamp.Contact = GetContact(lamp);
			}
		}

		/// <summary>
		/// Prefers the live presence for the number and otherwise builds a fake one from the number
		/// and display name, so a lamp passed through here always ends up with a contact.
		/// </summary>
		private static UserPresenceInfo GetContact(BusyLampField lamp)
		{
			AllUserPresenceInfoVM allUserPresence = AllUserPresenceInfoVM.Instance;
			UserPresenceInfo res = allUserPresence.Get(lamp.Number);
			if (res != null)
				return res;
			return AllUserPresenceInfoVM._CreateFakeUserPresence(lamp.Number, lamp.DisplayName, string.Empty);
		}

		/// <summary>
		/// Keys are the last digit of a dial code; values are profile names, matched
		/// case-insensitively against ProfileStatusItems.
		/// </summary>
		private static readonly Dictionary<string, string> ProfileIdToProfileName =
			new Dictionary<string, string>() { { "0", "Available" }, { "1", "Away" }, { "2", "Out of office" }, { "3", "Custom 1" }, { "4", "Custom 2" } };

		/// <summary>
		/// For example, code "x2" gives "2", which maps to "Out of office", and the profile item
		/// with that name in any case is returned. An empty code, a last digit outside 0 to 4, or
		/// no matching item gives null.
		/// </summary>
		public static IForwardingProfileVM GetForwardingProfileByDialCode(string code, IMyPhoneVM profileInfo)
		{
			if (code.Length <= 0)
				return null;
			string profileInternalName;
			string profileDialCode = code.Substring(code.Length - 1, 1);
			if (!ProfileIdToProfileName.TryGetValue(profileDialCode, out profileInternalName))
				return null;
			return
				profileInfo.ProfileStatusItems.FirstOrDefault(
					x => string.Compare(x.Name, profileInternalName, true) == 0);
		}

		/// <summary>
		/// Replaces Contact with a new fake presence on each call. It is named after the profile's
		/// CustomName when one is found, otherwise after the lamp's DisplayName, and is marked
		/// registered.
		/// </summary>
		private void UpdateProfileLamp(BusyLampField lamp)
		{
			string profileDisplayName = lamp.DisplayName;
			var prof = GetForwardingProfileByDialCode(lamp.Number, _profileInfo);
			if (prof != null)
				profileDisplayName = prof.CustomName;
			lamp.Contact = AllUserPresenceInfoVM._CreateFakeUserPresence(lamp.Number, profileDisplayName, string.Empty);
			lamp.Contact.IsRegistered = true;
		}

		/// <summary>
		/// Needs lamp.Contact to be set already, which CreateBusyLampField does before calling
		/// this. With no parking list loaded, the contact keeps its previous flags.
		/// </summary>
		private void UpdateParkingLamp(BusyLampField lamp)
		{
			if (_profileInfo.Parkings != null && _profileInfo.Parkings.Items != null)
			{
				// A parking is matched by name against DisplayName, which for these lamps is the
				// raw XML value. The lamp is registered when the parking exists and busy when the
				// parking has at least one waiting call.
				ParkingInfo park = _profileInfo.Parkings.Items.FirstOrDefault(x => x.Name == lamp.DisplayName);
				lamp.Contact.IsRegistered = park != null;
				lamp.Contact.IsBusy = (park != null) && park.WaitingCalls != null && park.WaitingCalls.Items != null && park.WaitingCalls.Items.Any();
			}
		}

		private BusyLampField CreateBusyLampField(XElement blf)
		{
			// A missing or non-numeric BLFNo or BLFTypeID throws, and Update catches it. The type
			// is cast without a range check, so an unknown number falls through to the final else
			// branch.
			var blfObj = new BusyLampField()
			{
				Position = Int32.Parse(blf.Attribute("BLFNo").Value),
				Type = (BusyLampFieldType)Int32.Parse(blf.Attribute("BLFTypeID").Value),
				Number = blf.Value,
				DisplayName = blf.Value
			};

			if (blfObj.Type == BusyLampFieldType.CustomSpeedDial)
			{
				// The value holds the number, first name and last name on separate lines. For
				// example, "100\nA\nB" gives Number "100" and DisplayName "A B", while "100" alone
				// leaves DisplayName empty.
				var blfValues = blfObj.Number.Split(new char[] { '\n' });
				if (blfValues.Length > 0)
					blfObj.Number = blfValues[0];
				if (blfValues.Length > 1)
					blfObj.FirstName = blfValues[1];
				if (blfValues.Length > 2)
					blfObj.LastName = blfValues[2];

				var stringsToJoin = new[] { blfObj.FirstName, blfObj.LastName }.Where(s => !string.IsNullOrWhiteSpace(s));
				blfObj.DisplayName = string.Join(" ", stringsToJoin);
				blfObj.LampCommand = _defaultBusyLampCommand;
				blfObj.Contact = GetContact(blfObj);
			}
			else if (blfObj.Type == BusyLampFieldType.QueueLogin)
			{
				var txt = blf.Attribute("ID").Value;
				blfObj.Id = txt;
				// Any ID other than "LOGGEDINQUEUE" gets the logout label and the logout command.
				bool isLoggedIn = txt == "LOGGEDINQUEUE";
				blfObj.DisplayName = Application.Current.TryFindResource(isLoggedIn ? "LoginToQueue" : "LogoutFromQueue").ToString();
				blfObj.LampCommand = isLoggedIn ? _queueLoginCommand : _queueLogoutCommand;
				blfObj.Contact = AllUserPresenceInfoVM._CreateFakeUserPresence(blfObj.Number, blfObj.DisplayName, string.Empty);
				blfObj.Contact.IsRegistered = true;
			}
			else if (blfObj.Type == BusyLampFieldType.ProfileStatus)
			{
				blfObj.LampCommand = _setProfileCommand;
				UpdateProfileLamp(blfObj);
			}
			else if (blfObj.Type == BusyLampFieldType.SharedParking)
			{
				blfObj.Contact = AllUserPresenceInfoVM._CreateFakeUserPresence(blfObj.Number, blfObj.DisplayName, string.Empty);
				blfObj.LampCommand = _defaultBusyLampCommand;
				UpdateParkingLamp(blfObj);
			}
			else if (blfObj.Type == BusyLampFieldType.Line)
			{
				// Line lamps get no number, name, command or contact.
				blfObj.Number = "";
				blfObj.DisplayName = "";
				blfObj.ShowStatus = true;
			}
			else
			{
				// BLF, speed dial, NotSet and unknown types get the default command and a live or
				// fake contact.
				blfObj.LampCommand = _defaultBusyLampCommand;
				blfObj.Contact = GetContact(blfObj);
			}

			// Line lamps already set ShowStatus above; this adds NotSet and shared parking lamps.
			if (blfObj.Type == BusyLampFieldType.NotSet || blfObj.Type == BusyLampFieldType.SharedParking)
			{
				blfObj.ShowStatus = true;
			}

			return blfObj;
		}


		private static void QueueLogin(object obj)
		{
			var statusRequest = new RequestChangeStatus
			{
				QueueStatus = true,
			};

			SendStatusChangeRequest(statusRequest);
		}

		private static void QueueLogout(object obj)
		{
			var statusRequest = new RequestChangeStatus
			{
				QueueStatus = false,
			};

			SendStatusChangeRequest(statusRequest);
		}

		private void SetProfile(object parameter)
		{
			// Expects the lamp itself as the command parameter; any other parameter, or a number
			// with no matching profile, sends nothing.
			var blf = parameter as BusyLampField;
			if (blf == null)
				return;
			var prof = GetForwardingProfileByDialCode(blf.Number, _profileInfo);
			if (prof == null)
				return;

			var statusRequest = new RequestChangeStatus
			{
				ProfileId = prof.ProfileId,
			};

			SendStatusChangeRequest(statusRequest);
		}

		private static void SendStatusChangeRequest(RequestChangeStatus statusRequest)
		{
			// Requests are sent only while a channel exists and is authenticated, and are dropped
			// silently otherwise. Send exceptions are logged and not rethrown.
			try
			{
				if (App.Channel != null && App.Channel.IsAuthenticated)
					App.Channel.BeginRequest(statusRequest, null, null);
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred when sending request");
				Log.Exception(ex);
			}
		}


		public void Update(string blfs)
		{
			if (blfs == null || blfs == _stringBlf)
				return;

			// The string is stored before it is parsed, so a string that fails to parse is not
			// tried again until a different string arrives. An empty string clears the lamps.
			_stringBlf = blfs;

			var blfsList = new List<BusyLampField>();
			try
			{
				if (!string.IsNullOrEmpty(blfs))
				{
					// Expects a root element with a BLFS child that holds BLF elements; if BLFS is
					// missing, the call throws and the list stays empty.
					XElement xDoc = XElement.Parse(blfs);
					var blfObjs = xDoc.Element("BLFS").Elements("BLF");
					foreach (var blf in blfObjs)
					{
						// A failure on one element stops the loop, and lamps built before it are
						// still published below.
						var blfObj = CreateBusyLampField(blf);
						blfsList.Add(blfObj);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			// This runs even after an exception, so the profile always receives a new list object.
			_profileInfo.BusyLampFields = blfsList;
		}

		public void ParkingsUpdated()
		{
			// Updates lamps of the current list in place; no lamps are added or removed.
			foreach (BusyLampField lamp in _profileInfo.BusyLampFields.Where(x => x.Type == BusyLampFieldType.SharedParking))
			{
				UpdateParkingLamp(lamp);
			}
		}

		public void ForwardingProfilesUpdated()
		{
			foreach (BusyLampField lamp in _profileInfo.BusyLampFields.Where(x => x.Type == BusyLampFieldType.ProfileStatus))
			{
				UpdateProfileLamp(lamp);
			}
		}
	}
}
