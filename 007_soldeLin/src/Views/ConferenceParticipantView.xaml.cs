/*
 * Lets the user pick conference participants from the phone book or by typed number, and starts a
 * private conference with them. The phone-book list is fetched from the client channel on a
 * BackgroundWorker. It is stored in the shared ConferenceParticipantVM singleton and shown through
 * a CollectionViewSource filtered by the search box. Starting a conference gathers the queued
 * numbers and the checked phone-book entries, clears both, reloads the phone book and passes the
 * numbers to Biz.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;

namespace _soldeLin.Views
{
    public partial class ConferenceParticipantView : UserControl, IDataChanged
    {
        /// <summary>
        /// Held for the whole of each background load, so overlapping loads send their lookups one
        /// at a time.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// View over the phone-book list, taken from the control's resources. Its Source is
        /// replaced after each load, and refreshing it reruns CollectionViewSource_Filter.
        /// </summary>
        private CollectionViewSource _cs;
        private ViewModel.ConferenceInfo _conference;
        private DetailedConferenceInfoVM _details;

        #region HC

        public ConferenceParticipantView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because BindToViewModel looks up the XAML resource
            // myCollectionViewSource.
            BindToViewModel();
        }

        /// <summary>
        /// Sets the conference the participants are chosen for: a number taken from the search
        /// box (Box2) joins a running public conference at once, otherwise it is added to the
        /// typed participants that starting the conference calls. clearChosen drops the numbers
        /// typed for an earlier conference.
        /// </summary>
        public void SetModel(ViewModel.ConferenceInfo conference, DetailedConferenceInfoVM details, bool clearChosen)
        {
            _conference = conference;
            _details = details;
            if (clearChosen)
            {
                ClearExplicitConferenceParticipants();
                Box2.Text = string.Empty;
            }
            // With no conference set, Box2 behaves as it does for a private conference.
            Box2.PrivateConference = conference == null || conference.IsPrivate;
            // Assigned rather than added, so calling SetModel again still leaves a single handler.
            Box2.TextReady = Box2_TextReady;
        }

        /// <summary>
        /// An empty number is ignored. A number joins at once only when the conference is active
        /// and not private. The participant is also appended to the details list when one is set,
        /// and the box is emptied for the next entry.
        /// </summary>
        private void Box2_TextReady(SimpleConferenceParticipantVM participant)
        {
            if (string.IsNullOrEmpty(participant.Number))
            {
                return;
            }
            if (_conference != null && _conference.IsActive && !_conference.IsPrivate)
            {
                ConferenceAPI.AddConferenceParticipants(new[] { participant.Number }, _conference);
            }
            else
            {
                ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Add(new ConferenceParticipantInfo(participant.Number, true));
            }
            if (_details != null && _details.Participants != null)
            {
                _details.Participants.Add(participant);
            }
            Box2.Text = string.Empty;
        }

        private void BindToViewModel()
        {
            // The grid reads through _cs, which starts on the collection current at construction;
            // each later load replaces both the VM property and _cs.Source.
            DataContext = ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants;
            _cs = TryFindResource("myCollectionViewSource") as CollectionViewSource;
            _cs.Source = DataContext;
            _cs.View.Refresh();
        }

        /// <summary>
        /// Errors are logged and swallowed. Emptying txtSearch raises TextChanged, which refreshes
        /// the view.
        /// </summary>
        public void Clear()
        {
            try
            {
                ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants.Clear();
                txtSearch.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when clearing conference participant data");
                Log.Exception(ex);
            }
        }

        private void ClearExplicitConferenceParticipants()
        {
            ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Clear();
        }

        #endregion

        // Get phone book participants that can join the conference
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            // Each call creates its own worker. The channel travels as the work argument, and the
            // result comes back through workerThread_RunWorkerCompleted.
            BackgroundWorker workerThread = new BackgroundWorker();
            workerThread.DoWork += new DoWorkEventHandler(workerThread_DoWork);
            workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerThread_RunWorkerCompleted);
            workerThread.RunWorkerAsync(channel);
        }

        void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result, from a skipped or failed lookup, leaves the current list in place.
            if (e.Result != null && e.Result is ObservableCollection<ConferenceParticipantInfo>)
            {
                // The collection is swapped on the UI thread, because _cs and the bound grid
                // belong to that thread.
                Dispatcher.BeginInvoke(new Action(() =>
                                                      {
                                                          ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants = (e.Result as ObservableCollection<ConferenceParticipantInfo>);
                                                          _cs.Source = ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants;
                                                          _cs.View.Refresh();
                                                      }));
            }
        }

        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            ObservableCollection<ConferenceParticipantInfo> data = null;
            lock (_lockObject)
            {
                try
                {
                    IMyPhoneClientChannel channel;
                    RequestLookupContact rlc;

                    channel = e.Argument as IMyPhoneClientChannel;

                    rlc = new RequestLookupContact();

                    rlc.ExtIncluded = true;
                    rlc.Offset = 0;
                    rlc.Input = string.Empty;
                    // Without an authenticated channel no request is sent, and the result stays
                    // null.
                    if (channel != null && channel.IsAuthenticated)
                    {
                        IExtensible result = channel.Request(rlc);
                        // A response other than ResponseLookup, or one with null entries, leaves
                        // data null. An empty entry list gives an empty collection, which does
                        // replace the current list.
                        if (result is ResponseLookup)
                        {
                            ResponseLookup response = result as ResponseLookup;
                            List<Contact> entries = response.Entries;
                            if (entries != null)
                            {
                                data = new ObservableCollection<ConferenceParticipantInfo>();
                                foreach (Contact contact in entries)
                                {
                                    data.Add(new ConferenceParticipantInfo(contact));
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged, not rethrown. data keeps whatever was built before
                    // the failure, or null if the collection was not yet created.
                    Log.Error("Error occurred when loading conference participant data");
                    Log.Exception(ex);
                }

            }
            e.Result = data;
        }

        #region IDataChanged Members

        /// <summary>
        /// Notifications are ignored by this view.
        /// </summary>
        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {

        }

        #endregion

        /// <summary>
        /// Making a checkbox-column cell current toggles that row's IsParticipating, so clicking
        /// the cell flips the selection.
        /// </summary>
        private void grdConferenceParticipants_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (e.NewCell != null && e.NewCell.Column is Telerik.Windows.Controls.GridViewCheckBoxColumn)
            {
                ConferenceParticipantInfo participant = e.NewCell.DataContext as ConferenceParticipantInfo;
                if (participant != null)
                {
                    participant.IsParticipating = !participant.IsParticipating;
                }
            }
        }

        /// <summary>
        /// Search text that is empty or only whitespace accepts every row. Otherwise a row stays
        /// when its number, extension, first name or last name contains the trimmed text, ignoring
        /// case. For example, "ann" keeps a contact whose last name is "Hann". Items that aren't
        /// ConferenceParticipantInfo are always accepted.
        /// </summary>
        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            e.Accepted = true;
            if (string.IsNullOrEmpty(txtSearch.Text.Trim())) return;

            ConferenceParticipantInfo item = e.Item as ConferenceParticipantInfo;
            if (item != null)
            {
                string filterString = txtSearch.Text.Trim().ToLower();
                string number = item.Number == null ? string.Empty : item.Number;
                string extNumber = item.ExtensionNumber == null ? string.Empty : item.ExtensionNumber;
                if (!number.ToLower().Contains(filterString) && !extNumber.ToLower().Contains(filterString) &&
                    !(item.FirstName ?? string.Empty).ToLower().Contains(filterString) && !(item.LastName ?? string.Empty).ToLower().Contains(filterString))
                {
                    e.Accepted = false;
                }
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Reruns the filter on every keystroke.
            _cs.View.Refresh();
        }

        private void btnStartConference_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                List<ConferenceParticipantInfo> lstPhoneBookParticipants = ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants.Where(x => x.IsParticipating).ToList();
                // Nothing happens unless at least one participant is queued or checked.
                if (ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Count > 0 || lstPhoneBookParticipants.Count > 0)
                {
                    List<string> participants = new List<string>();
                    foreach (var explicitParticipant in ConferenceParticipantVM.Instance.ExplicitConferenceParticipants)
                    {
                        participants.Add(explicitParticipant.Number);
                    }
                    // Queued numbers come first, then the checked phone-book entries. Each entry
                    // gives its extension when it has one, and its number otherwise: extension
                    // "204" with number "5551234" contributes "204".
                    foreach (var phoneBookParticipant in lstPhoneBookParticipants)
                    {
                        string number = string.IsNullOrEmpty(phoneBookParticipant.ExtensionNumber) ? phoneBookParticipant.Number : phoneBookParticipant.ExtensionNumber;
                        participants.Add(number);
                    }

                    // The list is built before this step, because Clear and
                    // ClearExplicitConferenceParticipants empty the collections it reads. The
                    // phone book is then fetched again, so the next conference starts with nothing
                    // checked.
                    Clear();
                    ClearExplicitConferenceParticipants();
                    LoadDataFromChannel(App.Channel);

                    Biz.Instance.OnStartPrivateConference(new PrivateConferenceMembersEventArgs(participants));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when starting private conference");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Switches the shown control to explicit number entry.
        /// </summary>
        private void btnAddNumber_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceParticipantExplicit));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void imgOk_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
             // OK leads to the private conference participant list when it has entries, and to the
             // dial pad otherwise.
             if (ConferenceParticipantVM.Instance.PrivateConferenceParticipants.Count > 0)
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PrivateConferenceParticipants));
                }
                else
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
                }
        }
    }
}
