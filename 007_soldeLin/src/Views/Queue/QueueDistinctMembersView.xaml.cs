/*
 * Grid control that shows a sorted view of distinct queue members and builds their right-click
 * menus. Setting ItemsSource or SortMode runs Refresh, which wraps the source in its own
 * ListCollectionView sorted by extension number or full name and publishes it through ItemsView,
 * the property the grid binds to. Opening the context menu collects presence info for the clicked
 * row and the selected rows and lets ContextMenuHelper fill the menu. Activating a single row
 * starts an outgoing call to that member's extension. Two selectors pick the all-queues style or
 * template for IQueuesVM items and the single-queue one for anything else.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using Telerik.Windows.Controls.GridView;
using _soldeLin.MyPhoneClient.Queue;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using Telerik.Windows;
using MyPhone.Notifications;
using MyPhonePlugins;
using _soldeLin.MyPhoneClient.Queue.DistinctQueueMember;
using _soldeLin.MyPhoneClient;

namespace _soldeLin.Views.Queue
{
	public partial class QueueDistinctMembersView : UserControl
	{
		/// <summary>
		/// Output of Refresh: it has no change callback, so setting it from outside does not
		/// rebuild anything.
		/// </summary>
		public static readonly DependencyProperty ItemsViewProperty =
			DependencyProperty.Register(nameof(ItemsView), typeof(ICollectionView), typeof(QueueDistinctMembersView), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(QueueDistinctMembersView), new FrameworkPropertyMetadata(null, RefreshPropertyChangedCallback));

		public ICollectionView ItemsView
		{
			get { return (ICollectionView)GetValue(ItemsViewProperty); }
			set { SetValue(ItemsViewProperty, value); }
		}

		public object ItemsSource
		{
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		/// <summary>
		/// Defaults to Extension; any other PresenceColumnOrder value takes the full-name branch in
		/// Refresh.
		/// </summary>
		public static readonly DependencyProperty SortModeProperty =
			DependencyProperty.Register(nameof(SortMode), typeof(PresenceColumnOrder), typeof(QueueDistinctMembersView), new FrameworkPropertyMetadata(PresenceColumnOrder.Extension, RefreshPropertyChangedCallback));

		public PresenceColumnOrder SortMode
		{
			get { return (PresenceColumnOrder)GetValue(SortModeProperty); }
			set { SetValue(SortModeProperty, value); }
		}

		/// <summary>
		/// Shared by ItemsSource and SortMode, so changing either rebuilds the whole view.
		/// </summary>
		public static void RefreshPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			(sender as QueueDistinctMembersView).Refresh();
		}

		private void Refresh()
		{
			if (ItemsSource == null)
			{
				ItemsView = null;
				return;
			}

			// A new CollectionViewSource gives a view separate from the collection's default view,
			// so the sort set here affects only this control.
			var viewSource = new CollectionViewSource
			{
				Source = ItemsSource,
			};
			// The view is used as a ListCollectionView, so ItemsSource needs to be a list-like
			// collection for CustomSort to apply.
			var view = viewSource.View as ListCollectionView;

			// DeferRefresh postpones sorting until the block ends, so items are sorted once with
			// the final comparer.
			using (view.DeferRefresh())
			{
				if (SortMode == PresenceColumnOrder.Extension)
				{
					view.CustomSort = new DelegateComparer((x, y) =>
					{
						var left = x as IDistinctQueueMemberVM;
						var right = y as IDistinctQueueMemberVM;
						return left.ExtensionNumber.CompareTo(right.ExtensionNumber);
					});
				}
				else
				{
					view.CustomSort = new DelegateComparer((x, y) =>
					{
						var left = x as IDistinctQueueMemberVM;
						var right = y as IDistinctQueueMemberVM;
						return left.ExtensionFullName.CompareTo(right.ExtensionFullName);
					});
				}
			}
			// Assigned last, so bindings never see the new view before its comparer is in place.
			ItemsView = view;
		}

		#region control events

		public QueueDistinctMembersView()
		{
			InitializeComponent();
			// The grid binds against this control instead of the inherited DataContext, so its
			// XAML can reach ItemsView.
			grdQueueDetails.DataContext = this;
		}

		private IDistinctQueueMemberVM GetClickedElement()
		{
			// Null when the right-click was not on a data row.
			GridViewRow clickedRow = queueDetailsContextMenu.GetClickedElement<GridViewRow>();
			if (clickedRow == null) return null;
			return clickedRow.DataContext as IDistinctQueueMemberVM;
		}

		/// <summary>
		/// Setting Handled cancels the menu; this happens when no row was clicked and again when
		/// nothing was added to the menu.
		/// </summary>
		private void queueDetailsContextMenu_Opening(object sender, RadRoutedEventArgs e)
		{
			var el = GetClickedElement();
			if (el == null)
			{
				e.Handled = true;
				return;
			}
			var menuItems = ContextMenuHelper.CreateEmptyContextMenu();

			UserPresenceInfo clickedMemberPresence = AllUserPresenceInfoVM.Instance.Get(el.ExtensionNumber);
			// Presence is looked up for every selected row and rows without presence info are
			// dropped, so three selected rows with one unknown extension give a list of two.
			var selectedMembers = grdQueueDetails.SelectedItems.OfType<IDistinctQueueMemberVM>().Select(x => AllUserPresenceInfoVM.Instance.Get(x.ExtensionNumber)).Where(x => x != null).ToList();

			ContextMenuHelper menuHelper = ContextMenuHelper.Create();
			menuHelper.PopulatePresenceContextMenu(menuItems, clickedMemberPresence, selectedMembers);

			if (menuItems.Count == 0)
			{
				e.Handled = true;
				return;
			}
			queueDetailsContextMenu.ItemsSource = menuItems;
		}

		private void menuLoginQueue_Click(object parameter)
		{
			LoginLogoutQueue(parameter as IQueueMember, true);
		}

		private void menuLogout_Click(object parameter)
		{
			LoginLogoutQueue(parameter as IQueueMember, false);
		}

		/// <summary>
		/// A null agent sends nothing; otherwise login true asks the server to log the agent into
		/// the queue and false logs it out.
		/// </summary>
		private void LoginLogoutQueue(IQueueMember agent, bool login)
		{
			if (agent == null)
				return;

			RequestSetQueueStatus req = new RequestSetQueueStatus
			{
				QueueId = agent.QueueID,
				AgentId = agent.ID,
				NewQueueStatus = login
			};
			// The request runs asynchronously and the callback ignores the result, so no UI update
			// happens here.
			RequestHelper.RunRequestAsync(req, (success, msg) =>
			{
			});
		}
		#endregion

		private void grdQueueDetails_RowActivated(object sender, RowEventArgs e)
		{
			// Calls only when exactly one row is selected and the CTI flag is false; with several
			// rows selected, activation does nothing.
			if (grdQueueDetails.SelectedItems.Count == 1)
			{
				if (grdQueueDetails.SelectedItems[0] is IDistinctQueueMemberVM agent)
				{
					if (!Biz.Instance.IsCTIEstablishedNotInTransfer && agent != null)
					{
						Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(agent.ExtensionNumber, CallDestinationType.Extension, MakeCallOptions.None));
					}
				}
			}
		}
	}

	internal class QueueTabItemStyleSelector : StyleSelector
	{
		public Style AllQueuesItemStyle { get; set; }
		public Style SingleQueueItemStyle { get; set; }

		/// <summary>
		/// Any item that is not an IQueuesVM, null included, gets the single-queue style.
		/// </summary>
		public override Style SelectStyle(object item, DependencyObject container)
		{
			if (item is IQueuesVM)
			{
				return AllQueuesItemStyle;
			}
			return SingleQueueItemStyle;
		}
	}

	internal class QueueVMTemplateSelector : DataTemplateSelector
	{

		public DataTemplate AllQueuesTemplate
		{
			get;
			set;
		}

		public DataTemplate SingleQueueTemplate
		{
			get;
			set;
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is IQueuesVM)
			{
				return AllQueuesTemplate;
			}
			else
			{
				return SingleQueueTemplate;
			}
		}

	}
}
