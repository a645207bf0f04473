/*
 * Backs the settings form for one busy lamp field. Each instance starts from InitDefaultValues,
 * and the BusyLampField constructor then copies the stored lamp into the fields for its type: a
 * local extension, a custom number with names, a shared parking, a queue status key or a profile
 * key. The option lists come from the current user's profile and are cached, and their keys match
 * the values JoinBusyLamps reads from the lamp settings. Only LampType raises PropertyChanged.
 */
using System.Runtime.CompilerServices;
using _soldeLin.Annotations;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
	public class BLFSettingsViewModel : INotifyPropertyChanged
	{
		public List<ILocalExtensionInfo> LocalExtensions { get; private set; }
		public ILocalExtensionInfo SelectedExtension { get; set; }

		/// <summary>
		/// Gives every lamp type a valid selection; both constructors run this first and then
		/// overwrite what the lamp supplies. SharedParking ends up null when there is no parking
		/// list or no "SP" entry, because the default pair has a null key. Position stays -1 until
		/// a constructor sets it.
		/// </summary>
		public void InitDefaultValues()
		{
			Position = -1;
			SharedParking = PossibleSharedParking?.FirstOrDefault().Key;
			QueueStatus = PossibleQueueStatus.First().Key;
			Profile = PossibleProfiles.First().Key;

			// Only entries of type Extension are offered, so other local numbers cannot be chosen.
			LocalExtensions = DialPadOperationsVM
				.Instance.CurrentUserProfileInfo.Extensions
				.AllLocalExtensions
				.Where(x=>x.Type == DnType.Extension).ToList();
			SelectedExtension = LocalExtensions.FirstOrDefault();
			// The field is set instead of LampType, so no PropertyChanged is raised here; the
			// first entry is the blank type, whose Model is null.
			_lampType = BusyLampFieldTypeViewModel.PossibleValues.First();
		}

		public BLFSettingsViewModel(int position)
		{
			InitDefaultValues();
			Position = position;
		}

		public BLFSettingsViewModel(BusyLampField blf)
		{
			InitDefaultValues();
			// First throws when no entry has this Model, for example for Line or NotSet, because
			// PossibleValues holds only the blank entry and six types.
			_lampType = BusyLampFieldTypeViewModel
				.PossibleValues
				.First(pv => pv.Model == blf.Type);
			Position = blf.Position;

			switch (blf.Type)
			{
				case BusyLampFieldType.BLF:
				case BusyLampFieldType.SpeedDial:
					// A BLF or speed dial that points at a local extension shows that extension
					// and returns early. Any other number becomes a custom speed dial that keeps
					// the number and has empty names. This line needs blf.Contact to be set.
					var extension = LocalExtensions.FirstOrDefault(ext => ext.ExtensionNumber == blf.Contact.ExtensionNumber);
					if (extension != null)
					{
						SelectedExtension = extension;
						return;
					}
					_lampType = BusyLampFieldTypeViewModel.PossibleValues.First(pv => pv.Model == BusyLampFieldType.CustomSpeedDial);
					Number = blf.Number;
					FirstName = "";
					LastName = "";
					break;
				case BusyLampFieldType.SharedParking:
					SharedParking = blf.Number;
					break;
				case BusyLampFieldType.QueueLogin:
					QueueStatus = blf.Id;
					break;
				case BusyLampFieldType.ProfileStatus:
					var dialCode = blf.Number;
					if (dialCode.Length > 0)
					{
						// Only the last character is kept, so Number "x3" gives Profile "3", a key
						// of PossibleProfiles; an empty number keeps the default profile.
						Profile = dialCode.Substring(dialCode.Length - 1, 1);
						break;
					}

					break;
				case BusyLampFieldType.CustomSpeedDial:
					Number = blf.Number;
					FirstName = blf.FirstName;
					LastName = blf.LastName;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private IEnumerable<KeyValuePair<string, string>> _possibleSharedParkings;

		public IEnumerable<KeyValuePair<string, string>> PossibleSharedParking
		{
			get
			{
				// A null Items leaves the cache null, so the next read queries again. A cached
				// query is still lazy and enumerates its source collection afresh each time. Only
				// names starting with "SP", in any case, are kept, and each name is both key and
				// value.
				return _possibleSharedParkings ?? (_possibleSharedParkings =
					DialPadOperationsVM.Instance.CurrentUserProfileInfo.Parkings.Items
						   ?.Where(p => p.Name.StartsWith("SP", StringComparison.OrdinalIgnoreCase))
						   .Select(p => new KeyValuePair<string, string>(p.Name, p.Name)));
			}
		}

		private IEnumerable<KeyValuePair<string, string>> _possibleQueueStatuses;

		/// <summary>
		/// The keys are the queue IDs that CreateBusyLampField compares against; the labels come
		/// from application resources.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> PossibleQueueStatus =>
			_possibleQueueStatuses ?? (_possibleQueueStatuses =
				new[]
				{
					new KeyValuePair<string, string>("LOGGEDINQUEUE", Application.Current.TryFindResource("LoginToQueue").ToString()),
					new KeyValuePair<string, string>("LOGGEDOUTQUEUE", Application.Current.TryFindResource("LogoutFromQueue").ToString())
				});

		public string SharedParking { get; set; }

		public string QueueStatus { get; set; }

		public string Profile { get; set; }

		private BusyLampFieldTypeViewModel _lampType;

		public BusyLampFieldTypeViewModel LampType
		{
			get { return _lampType; }
			set
			{
				_lampType = value;
				OnPropertyChanged();
			}
		}

		private IEnumerable<KeyValuePair<string, string>> _possibleProfiles;

		public IEnumerable<KeyValuePair<string, string>> PossibleProfiles
		{
			get
			{
				// The profile info is fetched on every read but is used only while the cache is
				// empty. Keys "0" to "4" are the digits GetForwardingProfileByDialCode maps to
				// profile names, and a profile that is not found gets an empty label.
				var profileInfo = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
				return _possibleProfiles ?? (_possibleProfiles =
						new[]
						{
							new KeyValuePair<string, string>("0", JoinBusyLamps.GetForwardingProfileByDialCode("0", profileInfo)?.CustomName??""),
							new KeyValuePair<string, string>("1", JoinBusyLamps.GetForwardingProfileByDialCode("1", profileInfo)?.CustomName??""),
							new KeyValuePair<string, string>("2", JoinBusyLamps.GetForwardingProfileByDialCode("2", profileInfo)?.CustomName??""),
							new KeyValuePair<string, string>("3", JoinBusyLamps.GetForwardingProfileByDialCode("3", profileInfo)?.CustomName??""),
							new KeyValuePair<string, string>("4", JoinBusyLamps.GetForwardingProfileByDialCode("4", profileInfo)?.CustomName??"")
						}

				);
			}
		}

		public string Number { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public int Position { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
