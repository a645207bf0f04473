/*
 * Collects queue connection updates in one dictionary keyed by agent and call id, so each key's
 * updates stay in arrival order. Waiting connections use agent -1, and removals go into the same
 * lists, marked Deleted.
 */
using System.Collections.Generic;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.Queue
{
    class UpdateAccum
    {
        /// <summary>
        /// Key format "agent@callId"; example: agent 5, call 42 gives "5@42", and waiting calls
        /// give "-1@42".
        /// </summary>
        private readonly Dictionary<string, List<LocalConnection>> updates_ = new Dictionary<string, List<LocalConnection>>();
            
        /// <summary>
        /// Appends to the existing list for the key or starts a new one.
        /// </summary>
        public void AddAgentConnection(int agent, LocalConnection lc)
        {
            string k = key(agent, lc);
            if (updates_.ContainsKey(k))
            {
                updates_[k].Add(lc);
            }
            else
            {
                List<LocalConnection> cs = new List<LocalConnection>();
                cs.Add(lc);
                updates_.Add(k, cs);
            }
        }

        public void AddWaitingConnection(LocalConnection lc)
        {
            AddAgentConnection(-1, lc);
        }

        /// <summary>
        /// Changes the caller's LocalConnection object itself by setting Action to Deleted before
        /// queuing it.
        /// </summary>
        public void RemoveAgentConnection(int agent, LocalConnection lc)
        {
            lc.Action = ActionType.Deleted;
            AddAgentConnection(agent, lc);
        }

        public void RemoveWaitingConnection(LocalConnection lc)
        {
            RemoveAgentConnection(-1, lc);
        }

        /// <summary>
        /// Returns the live dictionary, so later adds show up in what was returned.
        /// </summary>
        public Dictionary<string, List<LocalConnection>> GetUpdates()
        {
            return updates_;
        }

        string key(int agent, LocalConnection lc)
        {
            return agent.ToString() + "@" + lc.CallId.ToString();
        }
    }
}
