/*
 * Keeps a per-queue copy of the call connections reported for one queue and passes each change on
 * to the active-calls view. `Update` takes a `QueueStat` delta. Agent connections and waiting
 * connections are each applied to their own dictionary, and the add/remove events are collected in
 * an `UpdateAccum`. Once a batch is done, `ApplyAccumulatedUpdates` hands each grouped list to
 * `IActiveCallsVM.UpdateQueueCallConnections`. Changed connections are merged into the stored
 * instance and re-flagged `FullUpdate`, so the receiver always gets whole records. `Clear` reports
 * every stored connection as removed before it drops them.
 */
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using _soldeLin.ViewModel;
using System;
using System.Collections.Generic;

namespace _soldeLin.MyPhoneClient.Queue
{
    class QueueConnectsStorage
    {
        /// <summary>
        /// Holds the current full state of each waiting call, keyed by connection id. `Updated`
        /// deltas are merged into these entries, so they must stay the instances that were first
        /// stored.
        /// </summary>
        private readonly Dictionary<int, LocalConnection> _waitingConnections;
        /// <summary>
        /// Outer key is the agent id and inner key is the connection id. An agent with no calls can
        /// still have an empty inner dictionary after a `FullUpdate`.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, LocalConnection>> _agentsConnections;
        private readonly IActiveCallsVM _activeCalls;

        public QueueConnectsStorage(IActiveCallsVM activeCalls)
        {
            this._waitingConnections = new Dictionary<int, LocalConnection>();
            this._agentsConnections = new Dictionary<int, Dictionary<int, LocalConnection>>();
            _activeCalls = activeCalls;
        }

        /// <summary>
        /// Agents are applied before waiting calls. Each part builds and flushes its own
        /// accumulator, so one stat can lead to two rounds of calls into `_activeCalls`.
        /// </summary>
        public void Update(QueueStat queueStat)
        {
            if(queueStat.Agents != null)
                UpdateAgentsConnections(queueStat.Agents);

            if(queueStat.WaitingCalls != null)
                UpdateWaitingConnections(queueStat);
        }

        public void Clear()
        {
            // Every stored connection is queued as a removal before the dictionaries are emptied,
            // so the active-calls view drops them too and doesn't keep stale entries.
            var accum = new UpdateAccum();
            foreach(KeyValuePair<int, Dictionary<int, LocalConnection>> kvp in _agentsConnections)
            {
                int queueMemberId = kvp.Key;
                var connections = kvp.Value;
                foreach(LocalConnection lc in connections.Values)
                    accum.RemoveAgentConnection(queueMemberId, lc);
            }
            _agentsConnections.Clear();

            foreach(LocalConnection lc in _waitingConnections.Values)
                accum.RemoveWaitingConnection(lc);
            _waitingConnections.Clear();

            ApplyAccumulatedUpdates(accum);
        }

        /// <summary>
        /// `GetUpdates` groups the collected changes under string keys. Each group goes to the
        /// active-calls view in one call rather than once per connection.
        /// </summary>
        private void ApplyAccumulatedUpdates(UpdateAccum accum)
        {
            foreach(KeyValuePair<string, List<LocalConnection>> kvp in accum.GetUpdates())
                _activeCalls.UpdateQueueCallConnections(kvp.Key, kvp.Value);
        }

        /// <summary>
        /// Agents whose `Action` is not one of the three handled values are skipped. An `Updated`
        /// agent with null `ActiveCalls` carries no connection changes, so it is skipped too.
        /// </summary>
        private void UpdateAgentsConnections(QueueAgents agents)
        {
            var accum = new UpdateAccum();

            foreach(QueueAgent ag in agents.Items)
            {
                if(ag.Action == ActionType.Deleted)
                {
                    RemoveAgentsConnections(accum, ag);
                }
                else if(ag.Action == ActionType.FullUpdate)
                {
                    FullUpdateAgentsConnections(ag, ref accum);
                }
                else if(ag.Action == ActionType.Updated && ag.ActiveCalls != null)
                {
                    UpdateAgentsConnections(ag, ref accum);
                }
            }

            ApplyAccumulatedUpdates(accum);
        }

        /// <summary>
        /// Removals are reported only for an agent that is already stored. An unknown id does
        /// nothing.
        /// </summary>
        private void RemoveAgentsConnections(UpdateAccum accum, QueueAgent agent)
        {
            Dictionary<int, LocalConnection> agentConnections;
            if(_agentsConnections.TryGetValue(agent.Id.Value, out agentConnections))
            {
                foreach(LocalConnection connection in agentConnections.Values)
                    accum.RemoveAgentConnection(agent.Id.Value, connection);

                _agentsConnections.Remove(agent.Id.Value);
            }
        }

        /// <summary>
        /// Replaces an agent's whole connection set. The old connections are reported as removed
        /// and the new ones as added, within the same accumulator. The inner dictionary is reused
        /// when it exists. Connection ids within one agent's list must be distinct, because `Add`
        /// throws on a duplicate key.
        /// </summary>
        private void FullUpdateAgentsConnections(QueueAgent agent, ref UpdateAccum accum)
        {
            Dictionary<int, LocalConnection> agentConns;
            if(_agentsConnections.TryGetValue(agent.Id.Value, out agentConns))
            {
                foreach(LocalConnection lc in agentConns.Values)
                    accum.RemoveAgentConnection(agent.Id.Value, lc);

                agentConns.Clear();
            }
            else
            {
                agentConns = new Dictionary<int, LocalConnection>();
                _agentsConnections.Add(agent.Id.Value, agentConns);
            }

            if(agent.ActiveCalls != null)
            {
                foreach(LocalConnection connection in agent.ActiveCalls.Items)
                {
                    // Flagged `FullUpdate` so the receiver treats the object as a complete record
                    // rather than a partial delta.
                    connection.Action = ActionType.FullUpdate;
                    agentConns.Add(connection.Id.Value, connection);
                    accum.AddAgentConnection(agent.Id.Value, connection);
                }
            }
        }

        /// <summary>
        /// Applies per-connection deltas only for agents already stored. Without a stored baseline
        /// there is nothing to merge into, so the whole update is dropped.
        /// </summary>
        private void UpdateAgentsConnections(QueueAgent agent, ref UpdateAccum accum)
        {
            Dictionary<int, LocalConnection> agentConns;
            if(_agentsConnections.TryGetValue(agent.Id.Value, out agentConns))
            {
                foreach(LocalConnection connection in agent.ActiveCalls.Items)
                {
                    if(connection.Action == ActionType.FullUpdate)
                    {
                        // The indexer is used so that a repeated `FullUpdate` for the same id
                        // replaces the entry instead of throwing.
                        agentConns[connection.Id.Value] = connection;
                        accum.AddAgentConnection(agent.Id.Value, connection);
                    }
                    else if(connection.Action == ActionType.Updated)
                    {
                        LocalConnection existing;
                        if(agentConns.TryGetValue(connection.Id.Value, out existing))
                        {
                            // The delta is folded into the stored instance. The result is then
                            // flagged `FullUpdate`, because that instance now holds the complete
                            // state that is forwarded.
                            JoinTool.Merge(ref existing, connection);
                            existing.Action = ActionType.FullUpdate;
                            accum.AddAgentConnection(agent.Id.Value, existing);
                        }
                    }
                    else if(connection.Action == ActionType.Deleted)
                    {
                        LocalConnection existing;
                        if(agentConns.TryGetValue(connection.Id.Value, out existing))
                        {
                            // The stored instance, not the incoming delta, is reported as removed,
                            // so the receiver gets the object it was given earlier.
                            agentConns.Remove(connection.Id.Value);
                            accum.RemoveAgentConnection(agent.Id.Value, existing);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the agent handling, but on the flat waiting-call dictionary. An `Updated` or
        /// `Deleted` for an unknown id is ignored.
        /// </summary>
        private void UpdateWaitingConnections(QueueStat queueStat)
        {
            var accum = new UpdateAccum();
            foreach(LocalConnection lc in queueStat.WaitingCalls.Items)
            {
                if(lc.Action == ActionType.FullUpdate)
                {
                    LocalConnection existing;
                    // `FullUpdate` either replaces the existing entry or inserts a new one, so it
                    // works whether or not the call was seen before.
                    if(_waitingConnections.TryGetValue(lc.Id.Value, out existing))
                        _waitingConnections[lc.Id.Value] = lc;
                    else
                        _waitingConnections.Add(lc.Id.Value, lc);

                    accum.AddWaitingConnection(lc);
                }
                else if(lc.Action == ActionType.Updated)
                {
                    LocalConnection existing;
                    if(_waitingConnections.TryGetValue(lc.Id.Value, out existing))
                    {
                        JoinTool.Merge(ref existing, lc);
                        existing.Action = ActionType.FullUpdate;
                        accum.AddWaitingConnection(existing);
                    }
                }
                else if(lc.Action == ActionType.Deleted)
                {
                    LocalConnection existing;
                    if(_waitingConnections.TryGetValue(lc.Id.Value, out existing))
                    {
                        _waitingConnections.Remove(lc.Id.Value);
                        accum.RemoveWaitingConnection(existing);
                    }
                }
            }

            ApplyAccumulatedUpdates(accum);
        }
    }
}
