/*
 * Keeps the observable list of active calls in step with call notifications from several sources:
 * own extension, parkings, IVRs, local groups and queue calls. Each source is updated through its
 * own method, and all of them pass connections to UpdateConnection and ProcessDeleted. Those two
 * methods share _calls (keyed by call id) and _idToCallId (connection id to call id). Every source
 * also records which connection ids it added, so a purge of that source deletes exactly those ids.
 * Queue calls are kept apart in _queueCalls, and a regular call is hidden while a queue call has
 * the same first call id.
 */
using System;
using System.Collections.Generic;
using MyPhone.Notifications;
using _soldeLin.Collections;

namespace _soldeLin.ViewModel
{
	public class ActiveCallsVM : IActiveCallsVM
	{
		/// <summary>
		/// Builds a new IActiveCallInfo from its first LocalConnection, both for regular calls and
		/// for queue calls.
		/// </summary>
		private readonly CreateActiveCall _activeCallFactory;

		// prks keys
		readonly Dictionary<int, List<int>> _prksCalls = new Dictionary<int, List<int>>();
		// ivrs keys
		readonly Dictionary<int, List<int>> _ivrsCalls = new Dictionary<int, List<int>>();

		/// <summary>
		/// Connection ids added from the own extension's connections, so a FullUpdate of
		/// MyExtensionInfo can delete them all.
		/// </summary>
		readonly List<int> _myCalls = new List<int>();

		/// <summary>
		/// Group id, then member id, then the connection ids that member contributed.
		/// </summary>
		readonly Dictionary<int, Dictionary<int, List<int>>> _grpcons = new Dictionary<int, Dictionary<int, List<int>>>();

		/// <summary>
		/// Updated and Deleted events carry only a connection id, so this map is how they find the
		/// call in _calls.
		/// </summary>
		readonly Dictionary<int, int> _idToCallId = new Dictionary<int, int>();

		// queue calls valid until queue agent quit
		readonly Dictionary<string, IActiveCallInfo> _queueCalls = new Dictionary<string, IActiveCallInfo>();

		// active calls for ignore
		readonly Dictionary<int, IActiveCallInfo> _calls = new Dictionary<int, IActiveCallInfo>();

		/// <summary>
		/// The collection the UI sees through ActiveCalls; EnshureCallShown and
		/// EnsureQueueCallShown are what add and remove items.
		/// </summary>
		readonly IdentityObservableCollection<IActiveCallInfo> _activeCalls = new IdentityObservableCollection<IActiveCallInfo>();

		public ActiveCallsVM(CreateActiveCall activeCallFactory)
		{
			_activeCallFactory = activeCallFactory;
		}

		public System.Collections.ObjectModel.ObservableCollection<IActiveCallInfo> ActiveCalls
		{
			get { return _activeCalls; }
		}

		/// <summary>
		/// A call is suppressed when it has no connections, or when its first connection's call id
		/// equals the first connection's call id of any queue call. For example, queue call 42
		/// hides regular call 42.
		/// </summary>
		private bool IsInStopList(IActiveCallInfo lowPriorityCall)
		{
			if (lowPriorityCall.Connections.Count == 0)
				return true;

			int orgCallID = lowPriorityCall.Connections[0].CallId.Value;
			foreach (var queueCall in _queueCalls.Values)
			{
				if (queueCall.Connections[0].CallId.Value == orgCallID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Queue connections are keyed by the string callid, and only FullUpdate and Deleted
		/// actions are handled. A FullUpdate creates the queue call or refreshes it, then
		/// re-evaluates whether it is shown.
		/// </summary>
		public void UpdateQueueCallConnections(string callid, List<LocalConnection> lc_list)
		{
			foreach (var lc in lc_list)
			{
				if (lc.Action == ActionType.FullUpdate)
				{
					IActiveCallInfo call;
					if (_queueCalls.ContainsKey(callid))
					{
						call = _queueCalls[callid];
						call.Update(lc);
					}
					else
					{
						call = _activeCallFactory.Invoke(lc);
						_queueCalls.Add(callid, call);
					}
					EnsureQueueCallShown(call);
				}
				else if (lc.Action == ActionType.Deleted)
				{
					if (_queueCalls.ContainsKey(callid))
					{
						var call = _queueCalls[callid];
						// The first call id is read before Deleted runs, so the regular call can
						// still be found after this deletion.
						int? orgCallId = call.Connections.Count > 0 ? call.Connections[0].CallId.Value : (int?)null;
						if (call.Deleted(lc.Id.Value))
						{
							_queueCalls.Remove(callid);
							EnsureQueueCallShown(call);
							// The queue call has already left _queueCalls at this point, so
							// IsInStopList no longer matches and the regular call with the same id
							// can be shown again.
							if (orgCallId.HasValue && _calls.ContainsKey(orgCallId.Value))
								EnshureCallShown(_calls[orgCallId.Value]);
						}
					}
				}
			}
		}

		/// <summary>
		/// The matching regular call is re-evaluated first, so it is hidden when the queue call
		/// takes its place; then the queue call is added or removed by its CanShow.
		/// </summary>
		private void EnsureQueueCallShown(IActiveCallInfo call)
		{
			if (call.Connections.Count > 0)
			{
				int remote_call_id = call.Connections[0].CallId.Value;
				if (_calls.ContainsKey(remote_call_id))
					EnshureCallShown(_calls[remote_call_id]);
			}
			if (call.CanShow && !ActiveCalls.Contains(call))
				ActiveCalls.Add(call);
			else if (!call.CanShow && ActiveCalls.Contains(call))
				ActiveCalls.Remove(call);
		}


		/// <summary>
		/// A FullUpdate of the whole message first deletes every connection from every parking.
		/// Then each item is applied on its own.
		/// </summary>
		public void ACUpdate(Parkings prks)
		{
			// purge
			if (prks.Action == ActionType.FullUpdate)
			{
				foreach (var kvp in _prksCalls)
				{
					foreach (int call_id in kvp.Value)
					{
						ProcessDeleted(call_id);
					}
				}
				_prksCalls.Clear();
			}

			foreach (var park in prks.Items)
			{
				// Deleted and FullUpdate items both drop the connections this parking contributed
				// earlier, so a FullUpdate item rebuilds its list from scratch.
				if (park.Action == ActionType.Deleted || park.Action == ActionType.FullUpdate)
				{
					List<int> val;
					if (_prksCalls.TryGetValue(park.Id.Value, out val))
					{
						foreach (int call_id in val)
						{
							ProcessDeleted(call_id);
						}
						_prksCalls.Remove(park.Id.Value);
					}
				}

				// Only FullUpdate and Updated items bring waiting calls to apply; a Deleted item
				// ends after the purge.
				if (park.Action != ActionType.FullUpdate && park.Action != ActionType.Updated)
					continue;

				if (!_prksCalls.TryGetValue(park.Id.Value, out var parkingConnectionIds))
				{
					parkingConnectionIds = _prksCalls[park.Id.Value] = new List<int>();
				}
				UpdateConnections(park.WaitingCalls, parkingConnectionIds);
			}
		}

		/// <summary>
		/// The same purge-then-apply pattern, but with one flat list for the own extension.
		/// </summary>
		public void ACUpdate(MyExtensionInfo myInfo)
		{
			// purge
			if (myInfo.Action == ActionType.FullUpdate)
			{
				foreach (int call_id in _myCalls)
				{
					ProcessDeleted(call_id);
				}
				_myCalls.Clear();
			}
			UpdateConnections(myInfo.Connections, _myCalls);
		}

		/// <summary>
		/// Works like the parkings update, with IVR ids as keys.
		/// </summary>
		public void ACUpdate(IVRs ivrs)
		{
			// purge
			if (ivrs.Action == ActionType.FullUpdate)
			{
				foreach (var kvp in _ivrsCalls)
				{
					foreach (int call_id in kvp.Value)
					{
						ProcessDeleted(call_id);

					}
				}
				_ivrsCalls.Clear();
			}

			foreach (var ivr in ivrs.Items)
			{
				if (ivr.Action == ActionType.Deleted || ivr.Action == ActionType.FullUpdate)
				{
					List<int> val;

					if (_ivrsCalls.TryGetValue(ivr.Id.Value, out val))
					{
						foreach (var call_id in val)
						{
							ProcessDeleted(call_id);
						}
						_ivrsCalls.Remove(ivr.Id.Value);
					}
				}

				if (ivr.Action != ActionType.FullUpdate && ivr.Action != ActionType.Updated)
					continue;

				if (!_ivrsCalls.TryGetValue(ivr.Id.Value, out var ivrConnectionIds))
				{
					ivrConnectionIds = _ivrsCalls[ivr.Id.Value] = new List<int>();
				}
				UpdateConnections(ivr.WaitingCalls, ivrConnectionIds);
			}
		}

		/// <summary>
		/// A null connection set means nothing changed for this source.
		/// </summary>
		private void UpdateConnections(LocalConnections cons, List<int> calllist)
		{
			if (cons == null)
				return;
			
			foreach (var lc in cons.Items)
			{
				UpdateConnection(lc, calllist);
			}
		}

		/// <summary>
		/// calllist records connection ids for the caller's source. The group update passes null
		/// because it tracks ids in _grpcons itself.
		/// </summary>
		public void UpdateConnection(LocalConnection lc, List<int> calllist)
		{
			if (lc.Action == ActionType.FullUpdate)
			{
				IActiveCallInfo call;
				if (_calls.ContainsKey(lc.CallId.Value))
				{
					call = _calls[lc.CallId.Value];
					call.Update(lc);
				}
				else
				{
					call = _activeCallFactory.Invoke(lc);
					_calls[lc.CallId.Value] = call;
				}
				EnshureCallShown(call);

				// Recorded after the call exists, so later Updated or Deleted events for this
				// connection can be routed to it.
				_idToCallId[lc.Id.Value] = lc.CallId.Value;
				if (calllist != null)
					calllist.Add(lc.Id.Value);
			}
			else if (lc.Action == ActionType.Deleted)
			{
				ProcessDeleted(lc.Id.Value);
				if (calllist != null)
					calllist.Remove(lc.Id.Value);
			}
			else if (lc.Action == ActionType.Updated)
			{
				// Updates for connection ids that were never seen in a FullUpdate are ignored.
				if (_idToCallId.ContainsKey(lc.Id.Value))
				{
					int callId = _idToCallId[lc.Id.Value];
					if (_calls.ContainsKey(callId))
					{
						var call = _calls[callId];
						call.Update(lc);
						EnshureCallShown(call);
					}
				}
			}
		}

		public void ACUpdate(Groups grps)
		{
			// Groups are applied only when FromLocalPbx is present and true.
			if (!grps.FromLocalPbx.HasValue || !grps.FromLocalPbx.Value)
				return;

			// An exception is logged and swallowed, and the remaining groups in this message are
			// skipped.
			try
			{

			// purge calls
			if (grps.Action == ActionType.FullUpdate)
			{
				// A group FullUpdate deletes only the connections contributed by group members;
				// own, parked and IVR calls are left untouched.
				foreach (var grp in _grpcons.Values)
				{
					foreach (var member in grp.Values)
					{
						member.ForEach(ProcessDeleted);
					}
				}
				_grpcons.Clear();
			}

			foreach (var group in grps.Items)
			{				
				// Deleted group
				if(group.Action.Value == ActionType.Deleted)
				{
					if (_grpcons.ContainsKey(group.Id.Value))
					{
						if (_grpcons[group.Id.Value].Count > 0)
						{
							// Delete all connections in ths group
							foreach (var member in _grpcons[group.Id.Value])
							{
									member.Value.ForEach(ProcessDeleted);
							}
						}
					}
				}

				// Group members status shoud be proccecd in same mode as members.items ( data present, but action is ignored)
				if (group.Members != null)
				{
					// Groupmembers.action == delete
					if (group.Members.Action.Value == ActionType.Deleted)
					{
						if (_grpcons.ContainsKey(group.Id.Value))
						{
							if (_grpcons[group.Id.Value].Count > 0)
							{
								// Delete all connections in ths group
								foreach (var member in _grpcons[group.Id.Value])
								{
									member.Value.ForEach(ProcessDeleted);
								}
							}
						}
					}

					// Members without a Connections block are skipped. A Connections FullUpdate
					// deletes that member's earlier connections and replaces its list with an
					// empty one before the items are applied.
					foreach (var member in group.Members.Items)
					{
						if(member.Connections != null)
						{
							// crate structure if not exist  per member
							if (!_grpcons.ContainsKey(group.Id.Value))
								_grpcons[group.Id.Value] = new Dictionary<int, List<int>>();

							// member connection purge
							if (member.Connections.Action.Value == ActionType.FullUpdate)
							{
								if (_grpcons[group.Id.Value].ContainsKey(member.Id.Value))
								{
									if (_grpcons[group.Id.Value][member.Id.Value].Count > 0)
									{
										// Delete all connections in ths group
											_grpcons[group.Id.Value][member.Id.Value].ForEach(ProcessDeleted);
									}
								}
								_grpcons[group.Id.Value][member.Id.Value] = new List<int>();
							}

							foreach (var connection in member.Connections.Items)
							{
								if (connection.Action == ActionType.FullUpdate)
								{
									_grpcons[group.Id.Value][member.Id.Value].Add(connection.Id.Value);
									// null is passed because the id was just recorded in _grpcons
									// for this group member.
									UpdateConnection(connection, null);
								}
								else if (connection.Action == ActionType.Deleted)
								{
									_grpcons[group.Id.Value][member.Id.Value].Remove(connection.Id.Value);
									UpdateConnection(connection, null);
								}
								else if (connection.Action == ActionType.Updated)
								{
									UpdateConnection(connection, null);
								}
							}
						}
					}
				}
			}
			}
			catch (Exception e)
			{
				Log.Error("Error occurred when updating active connections");
				Log.Exception(e);
			}
		}

		// ac is assumed to be already added to current collection or shouldn't be added at all
		private void EnshureCallShown(IActiveCallInfo ac)
		{
			// The stop-list check overrides CanShow, so a call can be removed even when it could
			// otherwise be shown.
			bool isInStopList = IsInStopList(ac);

			if (ac.CanShow && !ActiveCalls.Contains(ac) && !isInStopList)
				ActiveCalls.Add(ac);
			// ReSharper disable once RedundantLogicalConditionalExpressionOperand
			else if ((!ac.CanShow && ActiveCalls.Contains(ac)) || isInStopList)
				ActiveCalls.Remove(ac);
		}

		/// <summary>
		/// id is a connection id; ids not in _idToCallId do nothing.
		/// </summary>
		public void ProcessDeleted(int id)
		{
			if (_idToCallId.ContainsKey(id))
			{
				int callId = _idToCallId[id];
				if (_calls.ContainsKey(callId))
				{
					var call = _calls[callId];
					// Deleted reports whether the call has no reason left to exist. The shown
					// state is refreshed before the call is removed from _calls and disposed.
					bool removeFromCalls = call.Deleted(id);
					                    EnshureCallShown(call);
					if (removeFromCalls)
					{
						_calls.Remove(callId);
						call.Dispose();
					}
					_idToCallId.Remove(id);
				}
			}
		}
	}
}
