/*
 * A lazily created singleton with two UI helpers. One is a recursive search that returns the first
 * descendant in the visual tree with a given Name. The other reorders a Telerik grid's first-name
 * and last-name columns and, if asked, rebuilds its sort descriptors to follow the active
 * profile's presence-column-order setting. Any exception while arranging the grid is logged and
 * swallowed, so a failure partway through leaves whatever steps already ran in place.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace _soldeLin.Helpers
{
    public class UIElementManager
    {
        private static UIElementManager _instance;

        private UIElementManager()
        { 
        }

        public static UIElementManager Instance
        {
            // Created on first access, with no synchronization around the check.
            get { return _instance ?? (_instance = new UIElementManager()); }
        }

        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first and pre-order: each child is checked before its own descendants, so a
            // match inside an earlier branch wins over a later sibling.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var controlName = child.GetValue(FrameworkElement.NameProperty) as string;
                if (controlName == name)
                {
                    // If the named child is not a T, the cast gives null and the method returns
                    // null right here instead of searching further.
                    return child as T;
                }
               
                T result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }

            return null;
        }

        public void ReArrangeExtensionsGrid(RadGridView gridView, bool sortDescriptorsRequired)
        {
            try
            {
                if (gridView != null)
                {
                    var profile = Biz.Instance.GetActiveProfile();
                    if (profile != null)
                    {
                        // The existing sort is always cleared when a profile exists, so with
                        // sortDescriptorsRequired false the grid is left with no sort descriptors.
                        gridView.SortDescriptors.Clear();

                        if (sortDescriptorsRequired)
                        {
                            // Group order is added first, so the name or extension sorts added
                            // below apply within each group.
                            var groupDesc = new SortDescriptor {Member = "GroupNameOrder"};
                           
                            gridView.SortDescriptors.Add(groupDesc);
                        }

                        // Both display indexes are read once at the start; each swap below trades
                        // them, for example first at 3 and last at 2 become first 2 and last 3,
                        // without moving other columns.
                        var columnFirstNameIndex = gridView.Columns["firstNameColumn"].DisplayIndex;
                        var columnLastNameIndex = gridView.Columns["lastNameColumn"].DisplayIndex;

                        // The profile stores the setting as a number cast to this enum; a value
                        // outside the three handled cases changes nothing beyond the cleared and
                        // group sorts.
                        var presenceColumnOrder = (PresenceColumnOrder) profile.PresenceColumnOrder;
                        switch (presenceColumnOrder)
                        {
                            case PresenceColumnOrder.Extension:
                                if(sortDescriptorsRequired)
                                { 
                                    var extDesc = new SortDescriptor{Member = "ExtensionNumber", SortDirection = System.ComponentModel.ListSortDirection.Ascending};
                                    gridView.SortDescriptors.Add(extDesc);
                                }

                                // Extension order still shows the first-name column before the
                                // last-name column.
                                if (columnFirstNameIndex > columnLastNameIndex)
                                { 
                                    gridView.Columns["firstNameColumn"].DisplayIndex = columnLastNameIndex;
                                    gridView.Columns["lastNameColumn"].DisplayIndex = columnFirstNameIndex;
                                }
                                break;
                            case PresenceColumnOrder.FirstNameLastName:
                            case PresenceColumnOrder.LastNameFirstName:
                                if (sortDescriptorsRequired)
                                {
                                    var firstDesc = new SortDescriptor {Member = "FirstName", SortDirection = System.ComponentModel.ListSortDirection.Ascending};
                                    var lastDesc = new SortDescriptor {Member = "LastName", SortDirection = System.ComponentModel.ListSortDirection.Ascending};

                                    // The descriptor added first is the primary sort key, so its
                                    // order decides which name the rows are sorted by first.
                                    if (presenceColumnOrder == PresenceColumnOrder.FirstNameLastName)
                                    {
                                        gridView.SortDescriptors.Add(firstDesc);
                                        gridView.SortDescriptors.Add(lastDesc);
                                    }
                                    else
                                    {
                                        gridView.SortDescriptors.Add(lastDesc);
                                        gridView.SortDescriptors.Add(firstDesc);
                                    }
                                }

                                if (presenceColumnOrder == PresenceColumnOrder.FirstNameLastName)
                                {
                                    if (columnFirstNameIndex > columnLastNameIndex)
                                    { 
                                        gridView.Columns["firstNameColumn"].DisplayIndex = columnLastNameIndex;
                                        gridView.Columns["lastNameColumn"].DisplayIndex = columnFirstNameIndex;
                                    }
                                }
                                else
                                {
                                    // Last-name-first order wants the first-name column on the
                                    // right; for example, first at 1 and last at 2 become first 2
                                    // and last 1.
                                    if (columnFirstNameIndex < columnLastNameIndex)
                                    {
                                        gridView.Columns["firstNameColumn"].DisplayIndex = columnLastNameIndex;
                                        gridView.Columns["lastNameColumn"].DisplayIndex = columnFirstNameIndex;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to set presence grid columns order");
                Log.Exception(ex);
            }
        }
    }
}
