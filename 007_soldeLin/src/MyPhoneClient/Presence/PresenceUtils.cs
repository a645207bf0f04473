/*
 * Builds the sort comparer for the switchboard presence list. In the grouped view, items sort by
 * group key, each group header before its members. Without grouping and in extension order, items
 * sort first by bridge prefix. Members then sort by group name order and finally by extension or
 * display name, chosen by the column order.
 */
using System;
using System.Collections;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Presence
{
    internal static class PresenceUtils
    {
        /// <summary>
        /// The presence comparison is chosen once here, not on every compare.
        /// </summary>
        public static IComparer CreateSwitchboardComparer(PresenceColumnOrder sortMode, bool groupedView)
        {
            bool sortByExtension = sortMode == PresenceColumnOrder.Extension;

            Func<UserPresenceInfo, UserPresenceInfo, int> comparePresence = PresenceUtils.CreateExtensionCompare(sortMode);

            return new DelegateComparer((x, y) =>
            {
                // Reference equality returns 0 before any cast.
                if (x == y)
                    return 0;

                var xv = x as IGroupItem;
                var yv = y as IGroupItem;

                if (groupedView)
                {
                    // Groups are kept together first; example: keys "A" and "B" order every "A"
                    // item before any "B" item.
                    int groupCompare = xv.GroupKey.CompareTo(yv.GroupKey);

                    if (groupCompare != 0)
                        return groupCompare;

                    // Within one group the header precedes its members, and two headers compare
                    // equal.
                    if (xv is IContactGroup && yv is UserPresenceInfo)
                        return -1;

                    if (yv is IContactGroup && xv is UserPresenceInfo)
                        return 1;

                    if (xv is IContactGroup && yv is IContactGroup)
                        return 0;
                }
                else if (sortByExtension)
                {
                    // Order currently sorted by extension and not grouped

                    string xPrefix = (xv as UserPresenceInfo).GetPrefix();
                    string yPrefix = (yv as UserPresenceInfo).GetPrefix();
                    // Without grouping, extension order keeps each bridge's entries together, with
                    // local entries whose prefix is empty sorting before prefixed ones.
                    int prefCompare = xPrefix.CompareTo(yPrefix);

                    if (prefCompare != 0)
                        return prefCompare; // No grouping and the prefix does not match
                }

                var xp = xv as UserPresenceInfo;
                var yp = yv as UserPresenceInfo;
                // Both items are treated as UserPresenceInfo here; group name order is compared
                // before the chosen presence comparison.
                var nameCompare = xp.GroupNameOrder.CompareTo(yp.GroupNameOrder);
                
                if (nameCompare != 0)
                    return nameCompare;

                return comparePresence(xp, yp);
            });
        }

        /// <summary>
        /// Returns an extension-number comparison for extension order, and a display-name
        /// comparison for every other sort mode.
        /// </summary>
        static Func<UserPresenceInfo, UserPresenceInfo, int> CreateExtensionCompare(PresenceColumnOrder sortMode)
        {
            bool sortByExtension = sortMode == PresenceColumnOrder.Extension;

            if (sortByExtension)
            {
                return (x, y) => x.ExtensionNumber.CompareTo(y.ExtensionNumber);
            }
            return (x, y) => x.DisplayName.CompareTo(y.DisplayName);
        }

    }
}
