/*
 * Keeps chat participants in an observable collection whose slots are found by unique extension
 * path. Presence updates overwrite an existing slot in place and never append a new one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using _soldeLin.Collections;

namespace _soldeLin.ViewModel.Chat
{
	public class ChatParticipants : ValueObservableCollection<UserPresenceInfo>
	{
		private readonly Dictionary<string, int> _keys;

		public ChatParticipants(Collection<UserPresenceInfo> collection) : base(collection)
		{
			// The path-to-index map is built once from the starting collection. Users not in it
			// are ignored by Added and Removed, and duplicate paths make ToDictionary throw.
			_keys = collection.ToDictionary(x=>x.UniqueExtensionPath, IndexOf);
		}

		public void Added(UserPresenceInfo user)
		{
			int index;
			if(_keys.TryGetValue(user.UniqueExtensionPath, out index))
			{
				this[index] = user;
			}
		}

		public void Removed(UserPresenceInfo user)
		{
			int index;

			// The slot is refreshed only when it holds this exact removed object. If no current
			// presence is found, the old entry stays.
			if (_keys.TryGetValue(user.UniqueExtensionPath, out index) && ReferenceEquals(this[index], user))
			{
				var updated = AllUserPresenceInfoVM.Instance.Get(user.UniqueExtensionPath);

				if (updated != null)
				{
					this[index] = updated;
				}
			}
		}
	}
}
