/*
 * Hosts queue tabs bound to the shared QueueCollectionsVM instance and keeps a tab selected. Each
 * tab item adds a Telerik drop handler when it loads and removes it when it unloads. A drop onto a
 * tab is handed to QueueDroppedHandler, with that tab's placeholder set as the destination.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.ViewModel.Queue;
using System.Windows.Controls.Primitives;
using Telerik.Windows.DragDrop;
using Telerik.Windows.Controls;

namespace _soldeLin.Views.Queue
{
    public partial class QueueTabbedView : UserControl
    {
        public QueueTabbedView()
        {
            InitializeComponent();
            this.DataContext = QueueCollectionsVM.Instance;
        }
        
        private void EnsureSelected(Object selection)
        {
            if (pages.SelectedItem == null)
            {
                // Selects the loaded tab's data item, so the first tab to load becomes selected
                // when nothing is.
                pages.SelectedItem = (selection as FrameworkElement).DataContext;
            }
        }
            
        private void EnsureSelected()
        {
            if (pages.SelectedItem == null && pages.Items.Count > 0)
            {
                // After an unload clears the selection, falls back to the first remaining item.
                pages.SelectedIndex = 0;
            }
        }

        private void tabItem_Loaded(object sender, RoutedEventArgs e)
        {
            Telerik.Windows.DragDrop.DragDropManager.AddDropHandler(sender as DependencyObject, new Telerik.Windows.DragDrop.DragEventHandler(this.tabItem_Drop));
            this.EnsureSelected(sender);
        }

        private void tabItem_Unloaded(object sender, RoutedEventArgs e)
        {
            // A fresh delegate still matches the one added on load, because delegate equality
            // compares target and method.
            Telerik.Windows.DragDrop.DragDropManager.RemoveDropHandler(sender as DependencyObject, new Telerik.Windows.DragDrop.DragEventHandler(this.tabItem_Drop));
            this.EnsureSelected();
        }

        private void tabItem_Drop(object sender, Telerik.Windows.DragDrop.DragEventArgs args)
        {
            RadTabItem dest = sender as RadTabItem;
            if (dest == null)
            {
                return;
            }
            new _soldeLin.Views.Queue.QueueCallsView.QueueDroppedHandler()
            {
                DestinationSet = dest.DataContext as _soldeLin.ViewModel.Queue.QueuePlaceholderSet,
                Args = args
            }.Run();
        }
    }
}
