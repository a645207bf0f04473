/*
 * Builds a filtered, sorted view over a list of local extensions for a search box. CreateView asks
 * the source list for a ListCollectionView, then sets a comparer and a filter that share one
 * dictionary of search metrics, so GetMetric computes each item's match only once for the life of
 * the view. With search text, stronger matches sort first and items that do not match are hidden.
 * Ties, and every item when the text is empty, fall back to extension number or display name.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.Extensions
{
    static class ExtensionViewBuilder
    {
        public static ICollectionView CreateView(IList itemsSource, string searchText, PresenceColumnOrder sortMode, IList selectedItems)
        {
            var view = itemsSource as ICollectionViewFactory;
            // Lists that cannot make their own views yield null, so callers must handle a null
            // result.
            if (view == null)
            {
                return null;
            }
            var source = view.CreateView() as ListCollectionView;
            // Deferring refresh makes the sort and filter set below take effect in one refresh
            // when the block ends, not one per assignment.
            using (source.DeferRefresh())
            {
                var metricDict = new Dictionary<ILocalExtensionInfo, MetricMask>();
                // searchText must not be null, because ToLower is called on it; every metric is
                // computed against this lowered copy.
                var lowerCaseSearchText = searchText.ToLower();
                if (sortMode == PresenceColumnOrder.Extension)
                {
                    source.CustomSort = new DelegateComparer((x, y) =>
                    {
                        var r1 = x as ILocalExtensionInfo;
                        var r2 = y as ILocalExtensionInfo;
                        if (!string.IsNullOrEmpty(lowerCaseSearchText))
                        {
                            var compareResult = CompareMetric(metricDict, lowerCaseSearchText, r1, r2);
                            if (compareResult != 0)
                            {
                                return compareResult;
                            }
                        }

                        return r1.ExtensionNumber.CompareTo(r2.ExtensionNumber);
                    });
                }
                else
                {
                    source.CustomSort = new DelegateComparer((x, y) =>
                    {
                        var r1 = x as ILocalExtensionInfo;
                        var r2 = y as ILocalExtensionInfo;
                        if (!string.IsNullOrEmpty(lowerCaseSearchText))
                        {
                            var compareResult = CompareMetric(metricDict, lowerCaseSearchText, r1, r2);
                            if (compareResult != 0)
                            {
                                return compareResult;
                            }
                        }
                        return r1.DisplayName.CompareTo(r2.DisplayName);
                    });
                }

                source.Filter = x =>
                {
                    var localExtensionInfo = x as ILocalExtensionInfo;
                    // Only entries of type Extension are ever shown; other types and objects that
                    // are not ILocalExtensionInfo are dropped before any other test.
                    if (localExtensionInfo == null || localExtensionInfo.Type != DnType.Extension)
                        return false;
                    // Selected items stay visible even when they do not match the search text.
                    if (selectedItems.Contains(localExtensionInfo))
                        return true;
                    if (!string.IsNullOrEmpty(lowerCaseSearchText))
                    {
                        var metric = GetMetric(metricDict, lowerCaseSearchText, localExtensionInfo);
                        return metric != MetricMask.None;
                    }

                    return true;
                };                
            }
            return source;
        }

        private static int CompareMetric(Dictionary<ILocalExtensionInfo, MetricMask> metricDict, string text, ILocalExtensionInfo x, ILocalExtensionInfo y)
        {
            // Negating the comparison puts the higher metric first: if x's MetricMask is greater
            // than y's, CompareTo is positive and the result is negative, so x sorts before y.
            return -GetMetric(metricDict, text, x).CompareTo(GetMetric(metricDict, text, y));
        }

        private static MetricMask GetMetric(Dictionary<ILocalExtensionInfo, MetricMask> metricDict, string text, ILocalExtensionInfo localExtensionInfo)
        {
            MetricMask metric;
            // The cache is keyed by item and is shared by every compare and filter call of one
            // view.
            if (metricDict.TryGetValue(localExtensionInfo, out metric))
            {
                return metric;
            }
            metric = ChatParticipantExtensionFilter.GetMetricForLocalExtension(localExtensionInfo, text, ChatParticipantExtensionFilter.CalculateMetric);
            metricDict[localExtensionInfo] = metric;
            return metric;
        }
    }
}
