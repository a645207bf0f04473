/*
 * Keeps one docked pane per contact group in a Telerik RadDocking and recognises its own panes by
 * a serialization tag made of a fixed prefix plus the group name. GroupAdded reuses a pane whose
 * tag already matches the group. Otherwise it adds a new tab beside an existing tagged pane, or
 * builds a new bottom-docked container when there is none. GroupDeleted removes the matching pane.
 * UnassignPanes and RemoveUnassignedPanes work as a pair: clear the content of every tagged pane,
 * re-add the current groups through GroupAdded so their panes get content again, then remove the
 * panes still left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using _soldeLin;
using System.Windows.Data;
using System.Windows.Controls;
using _soldeLin.Model;
using _soldeLin.Views;
using _soldeLin.ViewModel;
using System.Windows;
using System.Globalization;

namespace _soldeLin.Helpers
{
    internal static class PresencePaneManager
    {
        /// <summary>
        /// Both the filter in GetPresenceRadPanes and the tag converter use this prefix, so
        /// changing it also changes which tags restored into the docking are recognised.
        /// </summary>
        private const string PresenceRadPanePrefix = "presenceRadPane";

        /// <summary>
        /// Where is deferred, so the docking's panes are read and filtered each time the caller
        /// enumerates the result, not when this method returns. If building the query throws, the
        /// error is logged and an empty list is returned.
        /// </summary>
        private static IEnumerable<RadPane> GetPresenceRadPanes(RadDocking docking)
        {
            try
            {
                return docking.Panes.Where(pane =>
                {
                    string tag = RadDocking.GetSerializationTag(pane);
                    // Panes with a null or empty tag are skipped. A tag equal to the bare prefix,
                    // as an empty group name would give, still matches.
                    return !String.IsNullOrEmpty(tag) && tag.StartsWith(PresenceRadPanePrefix);
                });
            }
            catch(Exception e)
            {
                Log.Error("Error occurred when getting presence rad panes");
                Log.Exception(e);   
            }

            return new List<RadPane>();
        }

        /// <summary>
        /// Removes all presence panes which are no longer referenced by any group
        /// </summary>
        public static void RemoveUnassignedPanes(RadDocking docking)
        {
            // ToList takes a snapshot before anything is removed, because RemoveFromParent changes
            // the pane collection that the deferred query reads.
            var unassignedPanes = GetPresenceRadPanes(docking).Where(x => x.Content == null).ToList();

            foreach (var item in unassignedPanes)
                item.RemoveFromParent();
        }

        /// <summary>
        /// Clears contents of all panes
        /// </summary>
        public static void UnassignPanes(RadDocking docking)
        {
            // A null Content is the mark that RemoveUnassignedPanes later looks for.
            foreach (var item in GetPresenceRadPanes(docking))
                item.Content = null;
        }

        /// <summary>
        /// Adds a new presence group pane
        /// </summary>
        public static void GroupAdded(IContactGroup localGroup, RadDocking docking)
        {
            // The lookup uses the tag built from the group name, so a pane that already carries
            // that tag is reused instead of duplicated.
            var existingPane = GetPane(localGroup, docking);

            if (existingPane != null)
            {
                AssignGroupToPane(existingPane, localGroup);
                return;
            }

            // The first tagged pane in docking order decides where the new pane goes.
            var sample = GetPresenceRadPanes(docking).FirstOrDefault();
            if (sample != null)     // Existing pane in this docking, try to merge
            {
                var pane = new RadPane();
                // The new pane joins the sample's pane group as one more tab beside the other
                // presence panes.
                sample.PaneGroup.Items.Add(pane);
                AssignGroupToPane(pane, localGroup);
            }
            else    // Create new RadPane
            {
                var container = new RadSplitContainer { InitialPosition = DockState.DockedBottom };
                var group = new RadPaneGroup();
                // IsContentPreserved keeps the content of unselected tabs alive instead of
                // rebuilding it on each switch.
                group.IsContentPreserved = true;

                var pane = new RadPane();
                // The pane is filled before it is attached: pane to group, group to container,
                // container to docking.
                AssignGroupToPane(pane, localGroup);

                group.Items.Add(pane);
                container.Items.Add(group);
                docking.Items.Add(container);
            }
        }

        public static void GroupDeleted(IContactGroup localGroup, RadDocking docking)
        {
            // When no pane carries the group's tag, nothing happens.
            var pane = GetPane(localGroup, docking);

            if (pane != null)
            {
                pane.RemoveFromParent();
            }
        }

        private static RadPane GetPane(IContactGroup localGroup, RadDocking docking)
        {
            // This is the same conversion the tag binding uses. For example, group "Sales" gives
            // "presenceRadPaneSales".
            string id = SerializationTagConverter.ConvertGroupName(localGroup.GroupName);

            // Exact string match. Returns the first match, or null when no pane matches.
            return docking.Panes.FirstOrDefault(x => RadDocking.GetSerializationTag(x) == id);
        }

        private static void AssignGroupToPane(RadPane pane, IContactGroup localGroup)
        {
            // Setting the group as DataContext makes the three bindings below resolve GroupName on
            // this group.
            pane.DataContext = localGroup;
            // One binding object serves both Header and Title. "Group" is shown when GroupName
            // cannot be resolved.
            var binding = new Binding("GroupName") { FallbackValue = "Group" };
            BindingOperations.SetBinding(pane, HeaderedContentControl.HeaderProperty, binding);
            BindingOperations.SetBinding(pane, RadPane.TitleProperty, binding);

            // The tag is derived from GroupName through the converter rather than written once as
            // a fixed string.
            var serializationTagBinding = new Binding("GroupName") { Converter = new SerializationTagConverter() };
            BindingOperations.SetBinding(pane, RadDocking.SerializationTagProperty, serializationTagBinding);

            // Each call creates a new view and replaces any earlier content. Non-null content
            // keeps the pane out of RemoveUnassignedPanes.
            pane.Content = new PresenceExtensionView();
        }

        /// <summary>
        /// Converts one way only, from a group name to a pane tag; ConvertBack throws
        /// NotSupportedException.
        /// </summary>
        private class SerializationTagConverter : IValueConverter
        {
            public static string ConvertGroupName(string value)
            {
                return PresenceRadPanePrefix + value;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Any bound value is turned into text before the prefix is added.
                return ConvertGroupName(value.ToString());
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
