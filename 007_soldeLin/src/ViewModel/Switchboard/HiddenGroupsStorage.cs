using System.Collections.Generic;
using System.Linq;

namespace _soldeLin.ViewModel.Switchboard
{
    /// <summary>
    /// The presence groups the user hid, kept in the profile as one string: "bridge:group id"
    /// entries joined by commas (the bridge number empty for the user's own phone system). A
    /// hidden group that is not there now (its bridge offline) stays hidden.
    /// </summary>
    public class HiddenGroupsStorage
    {
        private readonly HashSet<string> _hidden;

        public HiddenGroupsStorage(string hiddenGroups)
        {
            _hidden = new HashSet<string>((hiddenGroups ?? string.Empty).Split(',').Where(x => x.Length > 0));
        }

        public bool IsGroupHidden(IBridge bridge, int groupId)
        {
            return _hidden.Contains(Key(bridge, groupId));
        }

        /// <summary>
        /// Takes the shown or hidden state of every group the bridges have now.
        /// </summary>
        public void Merge(IEnumerable<IBridge> bridges)
        {
            foreach (var bridge in bridges)
            {
                foreach (var group in bridge.Groups)
                {
                    if (group.IsEnabled)
                        _hidden.Remove(Key(bridge, group.ID));
                    else
                        _hidden.Add(Key(bridge, group.ID));
                }
            }
        }

        public string BuildHiddenGroupString()
        {
            return string.Join(",", _hidden.OrderBy(x => x));
        }

        private static string Key(IBridge bridge, int groupId)
        {
            return (bridge.BridgeNumber ?? string.Empty) + ":" + groupId;
        }
    }
}
