/*
 * Lists phone book contacts so some can be picked for a conference e-mail list. On construction it
 * binds the window's collection view to the shared ConfScheduleVM participant list and refills
 * that list with one ConferenceParticipantInfo per contact that is not the local user and has an
 * e-mail. Typing in the search box gives each entry a match metric and refreshes the view, whose
 * filter hides unselected entries with no match. Grid selection sets IsParticipating, and OK
 * copies the e-mails of the selected entries into EmailConferenceParticipants.
 */
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace _soldeLin.AppWindows
{
	/// <summary>
	/// Interaction logic for ChooseConferencePhoneBookContacts.xaml
	/// </summary>
	public partial class ChooseConferencePhoneBookContacts : ExtendedControls.MyWindow
	{
		private CollectionViewSource _cs;

		public ChooseConferencePhoneBookContacts()
		{
			InitializeComponent();
			// BindToViewModel must run before LoadData, which refreshes _cs.View.
			BindToViewModel();
			LoadData();
		}

		void BindToViewModel()
		{
			_cs = TryFindResource("myCollectionViewSource") as CollectionViewSource;
			_cs.Source = ConfScheduleVM.Instance.PersonalAndCompanyParticipants;
		}

		void LoadData()
		{
			// The participant list lives on a shared singleton, so it is cleared here to rebuild
			// it rather than add duplicates each time the window opens.
			ConfScheduleVM.Instance.PersonalAndCompanyParticipants.Clear();

			var contacts = PhoneBookContactVM.Instance.PhoneBookContacts.Where(x => !x.ContactType.IsLocalUser && !String.IsNullOrEmpty(x.Email)).ToList();
			foreach (var contact in contacts)
			{
				var confInfo = new ConferenceParticipantInfo(contact);
				ConfScheduleVM.Instance.PersonalAndCompanyParticipants.Add(confInfo);
			}

			_cs.View.Refresh();
		}

		private void btnMinimize_Click(object sender, RoutedEventArgs e)
		{
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			_CloseCancel();
		}

		void AddParticipantsToEmailList()
		{
			var checkedContacts = ConfScheduleVM.Instance.PersonalAndCompanyParticipants.Where(x => x.IsParticipating).ToList();

			foreach(var confInfo in checkedContacts)
			{
				// Duplicates are detected by exact, case-sensitive e-mail comparison, so an
				// address already on the list is kept and not added twice.
				var emailParticipant = ConfScheduleVM.Instance.EmailConferenceParticipants.FirstOrDefault(x => x.Email == confInfo.Email);
				if (emailParticipant == null)
				{
					// doesn't exist, add
					ConfScheduleVM.Instance.EmailConferenceParticipants.Add(ConferenceParticipantInfo.CreateByEmail(confInfo.Email));
				}
			}
		}


		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Key == Key.Escape)
					this.Close();
			}
			catch (Exception ex)
			{
			}
		}

		private void UpdateMetric()
		{
			var txt = txtSearch.Text.Trim();
			bool IsAdHocSearch = !string.IsNullOrEmpty(txt);
			foreach (var vm in ConfScheduleVM.Instance.PersonalAndCompanyParticipants)
			{
				// The metric is computed once per text change and stored on each entry, so the
				// filter only has to compare it with None. An empty or whitespace-only search
				// resets every entry to None.
				vm.SearchContactsMetric = IsAdHocSearch
					? AdHocConferenceFilter.GetMetricForPhoneBookConferenceContact(vm, txt.ToLower(), AdHocConferenceFilter.CalculateMetric)
					: ConferenceParticipantInfo.MetricMask.None;
			}
		}

		private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateMetric();
			_cs.View.Refresh();
		}

		private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
		{
			e.Accepted = true;
			if (String.IsNullOrEmpty(txtSearch.Text.Trim()))
				return;

			var contact = e.Item as ConferenceParticipantInfo;
			if (contact != null)
			{
				// Selected contacts stay visible whatever is typed, so a selection cannot vanish
				// from the grid while searching.
				if (contact.IsParticipating) // selected contacts are all fine
					return;

				var txt = txtSearch.Text.Trim();
				if (!String.IsNullOrEmpty(txt))
					e.Accepted = contact.SearchContactsMetric != ConferenceParticipantInfo.MetricMask.None;
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// background color / title bar
			titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
			Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				AddParticipantsToEmailList();
				_CloseOk();
			}
			catch (Exception ex)
			{
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			_CloseCancel();
		}

		/// <summary>
		/// Grid selection is the only place IsParticipating is set here, and
		/// AddParticipantsToEmailList later reads that flag.
		/// </summary>
		private void grdPhoneBookContacts_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
		{
			foreach (var item in e.RemovedItems)
			{
				var confInfo = item as ConferenceParticipantInfo;
				confInfo.IsParticipating = false;
			}
			foreach (var item in e.AddedItems)
			{
				var confInfo = item as ConferenceParticipantInfo;
				confInfo.IsParticipating = true;
			}
		}
	}
}
