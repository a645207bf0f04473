using System;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Identifies a contact group within one bridge: the group name, the bridge number (empty for
    /// the local system) and the remote bridge's name. Equal keys name the same group.
    /// </summary>
    public sealed class GroupBridgeKey : IComparable<GroupBridgeKey>, IEquatable<GroupBridgeKey>
    {
        public GroupBridgeKey(string groupName, string bridgeNumber, string bridgeName = null)
        {
            GroupName = groupName ?? string.Empty;
            BridgeNumber = bridgeNumber ?? string.Empty;
            BridgeName = bridgeName ?? string.Empty;
        }

        public string GroupName { get; private set; }
        public string BridgeNumber { get; private set; }
        public string BridgeName { get; private set; }

        /// <summary>
        /// Local groups (no bridge) sort first, then by bridge, then by group name.
        /// </summary>
        public int CompareTo(GroupBridgeKey other)
        {
            if (ReferenceEquals(other, null))
                return 1;
            int result = string.Compare(BridgeNumber, other.BridgeNumber, StringComparison.Ordinal);
            if (result != 0)
                return result;
            return string.Compare(GroupName, other.GroupName, StringComparison.CurrentCultureIgnoreCase);
        }

        public bool Equals(GroupBridgeKey other)
        {
            return !ReferenceEquals(other, null) && GroupName == other.GroupName && BridgeNumber == other.BridgeNumber;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GroupBridgeKey);
        }

        public override int GetHashCode()
        {
            return GroupName.GetHashCode() ^ (BridgeNumber.GetHashCode() * 31);
        }

        public static bool operator ==(GroupBridgeKey a, GroupBridgeKey b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(GroupBridgeKey a, GroupBridgeKey b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(BridgeName) ? GroupName : GroupName + "@" + BridgeName;
        }
    }
}
