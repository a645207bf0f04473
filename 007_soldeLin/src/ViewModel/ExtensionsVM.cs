/*
 * Holds the local extensions list and keeps it current from extension notifications: either a full
 * reload ordered by number or a single contact change. It listens to the switchboard's SortMode
 * and pushes each change to every entry, so their display names follow it. ConferenceGatewayNumber
 * takes the number of a Conference-type extension whenever one is loaded. Dispose unsubscribes
 * from the switchboard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.Interfaces;
using _soldeLin.ViewModel.Switchboard;
using MyPhone.Notifications;
using ProtoBuf;

namespace _soldeLin.ViewModel
{
	public class ExtensionsVM : BaseNotifyPropertyChanged, IExtensionsVM, IDisposable
	{
		readonly SwitchboardVM _switchboard;

		readonly ObservableCollection<ILocalExtensionInfo> _localExtensions = new ValueObservableCollection<ILocalExtensionInfo>();

		public ExtensionsVM(SwitchboardVM switchboard)
		{
			_switchboard = switchboard;
			// The switchboard's event keeps a reference to this instance until Dispose removes the
			// handler.
			_switchboard.PropertyChanged += _switchboard_PropertyChanged;
		}

		public void Dispose()
		{
			_switchboard.PropertyChanged -= _switchboard_PropertyChanged;
		}

		private void _switchboard_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SwitchboardVM.SortMode))
			{
				foreach (var extension in _localExtensions)
				{
					extension.SortMode = _switchboard.SortMode;
				}
			}
		}

		string _conferenceGatewayNumber = string.Empty;
		public string ConferenceGatewayNumber
		{
			get { return _conferenceGatewayNumber; }
			private set
			{
				if (_conferenceGatewayNumber != value)
				{
					_conferenceGatewayNumber = value;
					OnPropertyChanged(nameof(ConferenceGatewayNumber));
				}
			}
		}

		public ObservableCollection<ILocalExtensionInfo> AllLocalExtensions
		{
			get
			{
				return _localExtensions;
			}
		}

		public void LoadExtensions(IList<ExtensionInfo> allExts)
		{
			AllLocalExtensions.Clear();
			if (allExts.Count != 0)
			{
				// Ordering is by the Number string, so "100" comes before "20". If several
				// Conference extensions exist, the last one in this order sets
				// ConferenceGatewayNumber.
				foreach (var ex in allExts.OrderBy(x => x.Number))
				{
					AllLocalExtensions.Add(new LocalExtensionInfo(_switchboard.SortMode, ex.Action.Value, ex.FirstName, ex.LastName, 
						ex.Id.Value, ex.Number, ex.MobileNumber, ex.Type.Value));

					if(ex.Type.Value == DnType.Conference)
						ConferenceGatewayNumber = ex.Number;
				}
			}
		}
		
		/// <summary>
		/// Extension is triggered only by contact delete and actually it is an contact delete
		/// </summary>
		private void DeleteExtension(Contact contact)
		{
			var found = AllLocalExtensions.FirstOrDefault(x => x.ID == contact.Id);
			if(found != null)
				AllLocalExtensions.Remove(found);
		}

		private void UpdateExtension(Contact contact, DnType type)
		{
			// remove if found any
			var found = AllLocalExtensions.FirstOrDefault(x => x.ID == contact.Id);
			if (found != null)
				AllLocalExtensions.Remove(found);

			AllLocalExtensions.Add(new LocalExtensionInfo(_switchboard.SortMode, contact.Action.Value, contact.FirstName, contact.LastName, contact.Id.Value, contact.ExtensionNumber, contact.Number, type));

			if (type == DnType.Conference)
				ConferenceGatewayNumber = contact.ExtensionNumber;
		}

		public void RefreshExtensions(IExtensible message, IList<ExtensionInfo> allExts)
		{
			try
			{
				// A message of any other type throws here and ends up in the catch below, which
				// only logs it.
				var m = (ResponseExtensionsChanged)message;

				// 3.5 and later
				if (m.Update != null)
					switch (m.Update.Action)
					{
						case ActionType.Deleted:
							DeleteExtension(m.Update);
							break;

						case ActionType.FullUpdate:
						case ActionType.Updated:
							// visibility were changed, need to update extensions collection
							UpdateExtension(m.Update, m.Type.Value);
							break;
					}
				// 3.0
				else
				{
					// Without a single Update, the whole list is rebuilt from allExts.
					LoadExtensions(allExts);
				}
			}
			catch (Exception exc)
			{
				Log.Error("Error occurred when refreshing extensions during notification in presence info view");
				Log.Exception(exc);
			}
		}
	}
}
