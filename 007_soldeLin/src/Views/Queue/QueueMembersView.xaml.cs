/*
 * Grid control listing a queue's members in a sorted view with per-member queue login and logout.
 * Setting ItemsSource or SortMode runs Refresh, which wraps the source in its own
 * ListCollectionView sorted by extension number or full name and exposes it as ItemsView for the
 * grid. Opening the context menu first adds a login or logout entry for the clicked member, then
 * the presence entries from ContextMenuHelper for the clicked and selected members. The entry's
 * command carries the member, and LoginLogoutQueue turns it into a RequestSetQueueStatus.
 * Activating a single row starts an outgoing call to the member's extension.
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

namespace _soldeLin.Views.Queue
{
	public partial class QueueMembersView : UserControl
	{
		/// <summary>
		/// Only Refresh writes this; it has no callback, so setting it does not trigger a rebuild.
		/// </summary>
		public static readonly DependencyProperty ItemsViewProperty =
			DependencyProperty.Register(nameof(ItemsView), typeof(ICollectionView), typeof(QueueMembersView), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(QueueMembersView), new FrameworkPropertyMetadata(null, RefreshPropertyChangedCallback));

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
		/// Default is Extension; every other value sorts by ExtensionFullName.
		/// </summary>
		public static readonly DependencyProperty SortModeProperty =
			DependencyProperty.Register(nameof(SortMode), typeof(PresenceColumnOrder), typeof(QueueMembersView), new FrameworkPropertyMetadata(PresenceColumnOrder.Extension, RefreshPropertyChangedCallback));

		public PresenceColumnOrder SortMode
		{
			get { return (PresenceColumnOrder)GetValue(SortModeProperty); }
			set { SetValue(SortModeProperty, value); }
		}

		/// <summary>
		/// Both ItemsSource and SortMode use this callback, so either change rebuilds the view from
		/// scratch.
		/// </summary>
		public static void RefreshPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			(sender as QueueMembersView).Refresh();
		}

		private void Refresh()
		{
			if (ItemsSource == null)
			{
				ItemsView = null;
				return;
			}

			// Each rebuild creates its own view, separate from the source's default view, so this
			// sort does not leak into other controls bound to the same collection.
			var viewSource = new CollectionViewSource
			{
				Source = ItemsSource,
			};
			var view = viewSource.View as ListCollectionView;

			// Inside DeferRefresh the comparer is set without re-sorting; the single sort happens
			// when the block is disposed.
			using (view.DeferRefresh())
			{
				if (SortMode == PresenceColumnOrder.Extension)
				{
					view.CustomSort = new DelegateComparer((x, y) =>
					{
						var left = x as IQueueMember;
						var right = y as IQueueMember;
						return left.ExtensionNumber.CompareTo(right.ExtensionNumber);
					});
				}
				else
				{
					view.CustomSort = new DelegateComparer((x, y) =>
					{
						var left = x as IQueueMember;
						var right = y as IQueueMember;
						return left.ExtensionFullName.CompareTo(right.ExtensionFullName);
					});
				}
			}
			// Set after the sort is in place, so the grid only ever sees a sorted view.
			ItemsView = view;
		}

		public QueueMembersView()
		{
			InitializeComponent();
			// Points the grid at this control so its bindings resolve ItemsView.
			grdQueueDetails.DataContext = this;
		}

		#region control events
		private IQueueMember GetClickedElement()
		{
			GridViewRow clickedRow = queueDetailsContextMenu.GetClickedElement<GridViewRow>();
			// Null when the click landed outside a data row or the row holds no IQueueMember.
			return clickedRow?.DataContext as IQueueMember;
		}

		private void queueDetailsContextMenu_Opening(object sender, RadRoutedEventArgs e)
		{
			var el = GetClickedElement();
			if (el == null)
			{
				e.Handled = true;
				return;
			}
			var menuItems = ContextMenuHelper.CreateEmptyContextMenu();

			// The queue entry appears only for an available member whose AnsweredCalls is set; a
			// logged-in member (QueueStatus true) gets logout, otherwise login, labelled for
			// example as the resource text followed by " - " and the member's full name.
			if (el != null && el.AnsweredCalls != null  && el.Available)
			{
				if(el.QueueStatus)
					menuItems.Add(new DynamicMenuItem()
					{
						Text = string.Format("{0} - {1}", Application.Current.TryFindResource("LogoutFromQueue").ToString(), el.ExtensionFullName),
						Icon = Application.Current.TryFindResource("imgContextMenuLoginLogout") as System.Windows.Media.ImageSource,
						Command = new Telerik.Windows.Controls.DelegateCommand((pa) => { this.menuLogout_Click(pa); }),
						CommandParameter = el										
					});
				else
					menuItems.Add(new DynamicMenuItem()
					{
						Text = string.Format("{0} - {1}", Application.Current.TryFindResource("LoginToQueue").ToString(), el.ExtensionFullName),
						Icon = Application.Current.TryFindResource("imgContextMenuLoginLogout") as System.Windows.Media.ImageSource,
						Command = new Telerik.Windows.Controls.DelegateCommand((pa) => { this.menuLoginQueue_Click(pa); }),
						CommandParameter = el							
					});				
			}
			// Presence entries go after the queue entry, so login or logout comes first in the
			// menu.
			UserPresenceInfo clickedMemberPresence = AllUserPresenceInfoVM.Instance.Get(el.ExtensionNumber);
			// Selected rows without presence info are filtered out, so the helper gets only
			// non-null entries.
			var selectedMembers = grdQueueDetails.SelectedItems.OfType<IQueueMember>().Select(x => AllUserPresenceInfoVM.Instance.Get(x.ExtensionNumber)).Where(x => x != null).ToList();

			ContextMenuHelper menuHelper = ContextMenuHelper.Create();
			menuHelper.PopulatePresenceContextMenu(menuItems, clickedMemberPresence, selectedMembers);

			// An empty menu is cancelled rather than shown blank.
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
		/// Builds the status request from the member's queue ID and agent ID; login true means log
		/// in, false log out.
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
			// Fire-and-forget: the callback ignores success and message, so the grid changes only
			// when the member data itself updates.
			RequestHelper.RunRequestAsync(req, (success, msg) =>
			{
			});
		}
		#endregion

		private void grdQueueDetails_RowActivated(object sender, RowEventArgs e)
		{
			// Calls only with exactly one row selected and the CTI flag false.
			if (grdQueueDetails.SelectedItems.Count == 1)
			{
				if (grdQueueDetails.SelectedItems[0] is IQueueMember agent)
				{
					if (!Biz.Instance.IsCTIEstablishedNotInTransfer && agent != null)
					{
						Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(agent.ExtensionNumber, CallDestinationType.Extension, MakeCallOptions.None));
					}
				}
			}
		}
	}
}
