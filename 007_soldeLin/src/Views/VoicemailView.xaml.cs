/*
 * Shows the user's voice mails in a searchable grid and swaps to a greetings panel on request. The
 * view binds to one VoiceMailVM and presents AllVoiceMails through a CollectionViewSource filtered
 * by the search box. A load from the channel runs on a BackgroundWorker that builds a new
 * collection. That collection is swapped in on the UI dispatcher, and the count of new messages is
 * sent to Biz.Instance.OnMWIChanged. Pushed MyExtensionInfo notifications either trigger a full
 * reload or patch individual entries. A right-click records the row the context menu acts on, and
 * two buttons switch panels through _SetState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;
using _soldeLin.ViewModel;
using _soldeLin.Helpers;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.Interfaces;
using Telerik.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Linq;
using ProtoBuf;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Data;
using _soldeLin.ExtendedControls;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhonePlugins;

namespace _soldeLin.Views
{
    public partial class VoicemailView : UserControl, IDataChanged
    {
        /// <summary>
        /// Row under the last right-click, which the context menu actions use in place of the grid
        /// selection. It is reset to null on every right-click.
        /// </summary>
        IVoicemailInfo _selectedRow;
        /// <summary>
        /// Taken from the myCollectionViewSource resource in BindToViewModel. Its Source is
        /// reassigned whenever the collection object is replaced.
        /// </summary>
        CollectionViewSource _cs;

        string _fileName = string.Empty;
        /// <summary>
        /// The view's only view model and its DataContext. AllVoiceMails can be replaced by a new
        /// collection, so _cs.Source must be updated along with it.
        /// </summary>
        readonly VoiceMailVM _voiceMails = new VoiceMailVM();

        #region State Management

        enum State { ViewVoicemails, SetGreetings }
        /// <summary>
        /// Starts as ViewVoicemails, the enum default. _SetState returns early when the state is
        /// unchanged, so the constructor sets the matching visibilities directly.
        /// </summary>
        State _state;

        #endregion

        #region Constructor

        public VoicemailView()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML resources, including the collection view
            // source, can be found.
            BindToViewModel();

            this.grdVoicemailList.Visibility = Visibility.Visible;
            this.grpSetGreetings.Visibility = Visibility.Collapsed;
            btnVoiceMails.Visibility = Visibility.Collapsed;
            btnVMGreeting.Visibility = Visibility.Visible;
        }

        private void BindToViewModel()
        {
            base.DataContext = _voiceMails;
            
            // If the resource is not found, _cs is null and the next line throws.
            _cs = (CollectionViewSource)(TryFindResource("myCollectionViewSource"));
            _cs.Source = _voiceMails.AllVoiceMails;
            // The filter runs for each item on every View.Refresh, which the search box triggers
            // on each text change.
            _cs.Filter += Voicemail_Filter;
        }

        /// <summary>
        /// Blank search text passes every voice mail; otherwise the caller's name or number must
        /// match it.
        /// </summary>
        private void Voicemail_Filter(object sender, FilterEventArgs e)
        {
            var item = e.Item as IVoicemailInfo;
            // An item that is not an IVoicemailInfo comes through as null and is always accepted.
            e.Accepted = string.IsNullOrWhiteSpace(txtSearch.Text) || item == null || VoicemailFilter.Accepted(item, txtSearch.Text);
        }

        private void _SetState(State state)
        {
            // An unchanged state does nothing, so repeated clicks on the same button do not
            // reapply the visibilities.
            if (_state == state)
                return;

            _state = state;

            switch (state)
            {
                case State.ViewVoicemails:
                    grdVoicemailList.Visibility = Visibility.Visible;
                    grpSetGreetings.Visibility = Visibility.Collapsed;
                    btnVoiceMails.Visibility = Visibility.Collapsed;
                    btnVMGreeting.Visibility = Visibility.Visible;
                    break;
                case State.SetGreetings:
                    grdVoicemailList.Visibility = Visibility.Collapsed;
                    grpSetGreetings.Visibility = Visibility.Visible;
                    btnVoiceMails.Visibility = Visibility.Visible;
                    btnVMGreeting.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        #endregion // Constructor

        #region Public Interface

        /// <summary>
        /// Clears data on the voice mail.
        /// </summary>
        public void Clear()
        {
            // Switches back to the list before emptying it. The collection object is kept, so _cs
            // still points at it.
            _SetState(State.ViewVoicemails);
            
            _voiceMails.AllVoiceMails.Clear();
        }

        /// <summary>
        /// Loads the data for voice mails from the channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            // Each call creates a new worker, and RunWorkerCompleted detaches both handlers from
            // it again.
            BackgroundWorker workerThread = new BackgroundWorker();
            workerThread.DoWork += this.workerThread_DoWork;
            workerThread.RunWorkerCompleted += this.workerThread_RunWorkerCompleted;
            workerThread.RunWorkerAsync(channel);
            
            // Does not wait for the worker. Greetings are refreshed only when the voice mail
            // control is in view and the greetings panel is the one shown.
            if (App.GetMainWindow().IsControlInView(ControlInView.VoiceMailInfo) && _state == State.SetGreetings)
            {
                RefreshGreetings();
            }
        }

        /// <summary>
        /// Replaces the whole collection, points _cs at it and refreshes so the search filter is
        /// applied to the new items. It touches bound UI objects, so it must run on the UI thread.
        /// </summary>
        void SetAllVoiceMailsProperty(ObservableCollection<IVoicemailInfo> voiceMails)
        {
            _voiceMails.AllVoiceMails = voiceMails;
            _cs.Source = voiceMails;
            _cs.View.Refresh();
        }

        void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result (error, unauthenticated channel or no mailbox) fails this type test,
            // so the current list is kept.
            if (e.Result is ObservableCollection<IVoicemailInfo>)
            {
                // The result was built on the worker thread; the swap and the MWI event are posted
                // to the dispatcher.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    SetAllVoiceMailsProperty(e.Result as ObservableCollection<IVoicemailInfo>);

                    // compute new voicemail info
                    int newVoicemailCount = _voiceMails.AllVoiceMails.Count(x => x.IsNew);
                    // Counts the entries marked IsNew. For example, 5 voice mails of which 2 are
                    // unheard report 2. ProcessNotification reports the same count after its item
                    // updates.
                    Biz.Instance.OnMWIChanged(new MessageWaitingIndicatorEventArgs(newVoicemailCount, 0));
                }));
            }

            BackgroundWorker workerThread = sender as BackgroundWorker;
            if (workerThread != null)
            {
                // Detaching lets the finished worker be collected without holding this view's
                // handlers.
                workerThread.DoWork -= this.workerThread_DoWork;
                workerThread.RunWorkerCompleted -= this.workerThread_RunWorkerCompleted;
            }
        }

        void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stays null unless a mailbox is read, so a missing channel, failed authentication or
            // absent mailbox leaves Result null.
            ObservableCollection<IVoicemailInfo> voicemailInfos = null;
            
            try
            {
                IMyPhoneClientChannel channel = e.Argument as IMyPhoneClientChannel;
                if (channel != null && channel.IsAuthenticated)
                {
                    MyExtensionInfo myinfo = channel.MyInfo;
                    if (myinfo != null && myinfo.VoiceMailBox != null)
                    {
                        List<VoiceMail> vmlist = myinfo.VoiceMailBox.Items.ToList();
                        voicemailInfos = new ObservableCollection<IVoicemailInfo>();
                        // Duration, Folder, Id and IsNew are read with .Value, so a voice mail
                        // lacking one throws inside the loop. Because the collection is already
                        // assigned, Result then holds the entries added before it.
                        foreach (var vm in vmlist)
                            voicemailInfos.Add(new VoicemailInfo(vm.CallerId, vm.CallerName, vm.Duration.Value,
                                                                 vm.Filename, vm.Folder.Value,
                                                                 vm.Id.Value, vm.IsNew.Value, (DateTime)vm.ReceivedAt));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading data for voice mails");
                Log.Exception(ex);
            }

            // Set outside the try, so a caught exception reaches RunWorkerCompleted as a result
            // rather than as e.Error.
            e.Result = voicemailInfos;
        }

        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
            try
            {
                // Only MyExtensionInfo messages on an authenticated channel are handled; any other
                // message is ignored.
                if (channel != null && channel.IsAuthenticated && message is MyExtensionInfo)
                {
                    MyExtensionInfo myinfo = message as MyExtensionInfo;
                    if (myinfo.VoiceMailBox != null)
                    {
                        VoiceMails vmBox = myinfo.VoiceMailBox;
                        List<VoiceMail> pushedVMItems = myinfo.VoiceMailBox.Items;

                        // A box-level FullUpdate empties the list and reloads it in the
                        // background. It returns before any item work or MWI update, so the new
                        // count comes from workerThread_RunWorkerCompleted.
                        if (vmBox.Action == ActionType.FullUpdate)
                        {
                            Clear();
                            LoadDataFromChannel(channel);
                            return;
                        }

                        // Any other box-level action is dropped here. Item-level deletes are
                        // therefore processed only when the box itself is marked Inserted or
                        // Updated.
                        if (vmBox.Action != ActionType.Inserted && vmBox.Action != ActionType.Updated)
                            return;

                        foreach (var vm in pushedVMItems)
                        {
                            // Finds the listed entry with the same ID; the result is null when the
                            // voice mail is not yet in the list.
                            var vmInfo = _voiceMails.AllVoiceMails.FirstOrDefault(x => x.ID == vm.Id);

                            // An item without an action makes .Value throw, and the catch below
                            // ends the whole batch.
                            switch (vm.Action.Value)
                            {
                                case ActionType.Deleted:
                                    if (vmInfo != null)
                                        _voiceMails.AllVoiceMails.Remove(vmInfo);
                                    break;

                                // An item-level FullUpdate adds the entry if it is missing, then
                                // rebuilds the collection newest first by ReceivedAt and swaps it
                                // in. An entry that already exists is left unchanged by this case.
                                case ActionType.FullUpdate:
                                    if (vmInfo == null)
                                        _voiceMails.AllVoiceMails.Add(new VoicemailInfo(vm.CallerId, vm.CallerName, vm.Duration.Value,
                                       vm.Filename, vm.Folder.Value, vm.Id.Value, vm.IsNew.Value, (DateTime)vm.ReceivedAt));

                                    var sorted = _voiceMails.AllVoiceMails.OrderByDescending(r => r.ReceivedAt);
                                    SetAllVoiceMailsProperty(new ObservableCollection<IVoicemailInfo>(sorted));
                                    break;

                                // Inserted and Updated only patch an entry that already exists, so
                                // an Inserted item with no match is not added. Fields absent from
                                // the message keep their old values.
                                case ActionType.Inserted:
                                case ActionType.Updated:
                                    if (vmInfo != null)
                                    {
                                        if (vm.CallerId != null)
                                            vmInfo.CallerID = vm.CallerId;

                                        if (vm.CallerName != null)
                                            vmInfo.CallerName = vm.CallerName;

                                        if (vm.Duration.HasValue)
                                            vmInfo.Duration = vm.Duration.Value;

                                        if (vm.Filename != null)
                                            vmInfo.FileName = vm.Filename;

                                        if (vm.Folder.HasValue)
                                            vmInfo.UserFolder = vm.Folder.Value;

                                        if (vm.Id.HasValue)
                                            vmInfo.ID = vm.Id.Value;

                                        if (vm.IsNew.HasValue)
                                            vmInfo.IsNew = vm.IsNew.Value;

                                        if (vm.ReceivedAt != null)
                                            vmInfo.ReceivedAt = (DateTime)vm.ReceivedAt;
                                    }                                    
                                    break;
                            }
                        }

                        // Recounted after every handled batch, even when no entry changed.
                        int newVoicemailCount = _voiceMails.AllVoiceMails.Count(x => x.IsNew);
                        Biz.Instance.OnMWIChanged(new MessageWaitingIndicatorEventArgs(newVoicemailCount, 0));
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error occurred when processing voice mail info");
                Log.Exception(ex);
            }
        }

        #region Set Voicemails Heard / New

        /// <summary>
        /// Sends the heard or new flag to the server on the calling thread and waits for the reply.
        /// The local entry's IsNew is not changed here.
        /// </summary>
        void SetVoiceMailHeard(IVoicemailInfo vmInfo, bool isHeard)
        {
            if (vmInfo != null)
            {
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    try
                    {
                        var request = new RequestSetVoiceMailHeard()
                        {
                            IsHeard = isHeard,
                            Id = vmInfo.ID
                        };
                        var response = App.Channel.Request(request);
                        // Replies other than ResponseAcknowledge are ignored without logging.
                        if (response is ResponseAcknowledge)
                        {
                            if (!((ResponseAcknowledge)response).Success.Value)
                            {
                                Log.Error("Error occurred when setting voice mail heard/new");
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error("Error occurred when setting voicemail as heard/new");
                        Log.Exception(ex);
                    }
                }
            }
        }

        void SetVoiceMailHeard(bool isHeard)
        {
            // Acts on the grid selection, not on _selectedRow, and leaves the work to the item's
            // own SetVoiceMailHeard.
            var vmInfo = grdVoicemails.SelectedItem as IVoicemailInfo;
            if (vmInfo != null)
            {
                vmInfo.SetVoiceMailHeard(isHeard);
            }
        }

        #endregion

        #region Delete Voicemails
        void _DeleteVoicemail(IVoicemailInfo voicemail)
        {
            // Also false for null, so with nothing selected no dialog is shown.
            if (voicemail is IVoicemailInfo)
            {
                var msg = new MessageWindow((this.TryFindResource("RemoveVoiceMail")).ToString(), (this.TryFindResource("Voicemail_DeleteConfirmMessage")).ToString(),
                        Application.Current.MainWindow, true);

                // The delete request is sent only when the user confirms, and the local list is
                // not changed here.
                msg.ShowFakeDialog(() =>
                {
                    var request = new RequestDeleteVoiceMail();
                    request.Id = voicemail.ID;
                    RequestHelper.RunRequestAsync(request, null, null);
                }, null);
            }
        }
        #endregion

        #endregion

        #region Event Handlers

        #region grdVoicemails

        private void grdVoicemails_RowActivated(object sender, RowEventArgs e)
        {
            if(this.grdVoicemails.SelectedItem is IVoicemailInfo)
            {
                var vmInfo = this.grdVoicemails.SelectedItem as IVoicemailInfo;
                if (vmInfo != null)
                {
                    // Only a voice mail still marked new is reported as heard to the server before
                    // the operation event is raised.
                    if (vmInfo.IsNew)
                    {
                        SetVoiceMailHeard(vmInfo, true);
                    }
                    Biz.Instance.OnVoiceMailInfoOperationChanged(new VoiceMailInfoEventargs(vmInfo));
                }
            }
        }

        void menuPlayVoiceMail_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // The is test also rejects null, so a menu action with no right-clicked row does
            // nothing.
            if(_selectedRow is IVoicemailInfo)
                _selectedRow.PlayVoicemail();
        }

        void menuPlayOnPhone_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedRow is IVoicemailInfo)
                _selectedRow.PlayOnPhone();
        }

        void menuCall_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedRow is IVoicemailInfo)
                Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(_selectedRow.CallerID, CallDestinationType.Extension, default(MakeCallOptions)));
        }

        private void menuMarkAsHeard_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            SetVoiceMailHeard(true);
        }

        private void menuMarkAsNew_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            SetVoiceMailHeard(false);
        }

        void grdVoicemails_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-click outside any row leaves this null, which later stops the menu from
            // opening its items.
            _selectedRow = null;
            // Find selected data row 
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            var row = fe.ParentOfType<GridViewRow>();

            if (row != null)
            {
                // Find model for selected data row
                _selectedRow = row.DataContext as IVoicemailInfo;

                // Select data row
                row.IsSelected = true;
            }
        }
        #endregion

        void menuDeleteVoiceMail_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            _DeleteVoicemail(_selectedRow);
        }

        private void voicemailMenu_Opening(object sender, RadRoutedEventArgs e)
        {
            // Set before the early return, so the Call item's visibility is updated even when the
            // other items are not.
            menuCall.Visibility = Biz.Instance.IsCTIEstablishedNotInTransfer ? Visibility.Collapsed : Visibility.Visible;

            if (_voiceMails.AllVoiceMails.Count == 0 || _selectedRow == null)
            {
                // With an empty list or no right-clicked row, the event is marked handled and the
                // item visibilities are left as they were.
                e.Handled = true;
                return;
            }

            // During a transfer every item except Call is hidden. Play on phone is also hidden
            // while a CTI call is established outside a transfer, the same rule as Call.
            Visibility itemVisibility = Biz.Instance.IsInTransfer ? Visibility.Collapsed : Visibility.Visible;
            menuPlayVoiceMail.Visibility = itemVisibility;
            menuPlayOnPhone.Visibility = Biz.Instance.IsCTIEstablishedNotInTransfer ? Visibility.Collapsed : itemVisibility;
            menuMarkAsHeard.Visibility = itemVisibility;
            menuMarkAsNew.Visibility = itemVisibility;
            menuDeleteVoiceMail.Visibility = itemVisibility;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Closes an open context menu when the view is hidden.
            if (!(bool)e.NewValue)
                if (voicemailMenu.IsOpen)
                    voicemailMenu.IsOpen = false;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-runs Voicemail_Filter for every item on each keystroke.
            _cs.View.Refresh();
        }

        private void grdVoicemails_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // The Delete key acts on the grid selection and still asks for confirmation.
                _DeleteVoicemail(this.grdVoicemails.SelectedItem as IVoicemailInfo);
            }
        }

        #endregion

        #region Voicemail Greetings

        private void grpSetGreetings_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Greetings reload each time the panel becomes visible, which switching to
            // SetGreetings causes.
            if((bool)e.NewValue)
            {
                RefreshGreetings();
            }
        }

        public void RefreshGreetings()
        {
            // The callback updates all six greeting controls whether or not the refresh succeeded;
            // success and msg are not used.
            GreetingsVM.Instance.RefreshGreetings((success, msg) =>
            {
                greetingDefault.Update();
                greetingAvailable.Update();
                greetingAway.Update();
                greetingOOO.Update();
                greetingCustom1.Update();
                greetingCustom2.Update();
            });
        }

        private void btnVoiceMails_Click(object sender, RoutedEventArgs e)
        {
            _SetState(State.ViewVoicemails);
        }

        private void btnVMGreeting_Click(object sender, RoutedEventArgs e)
        {
            _SetState(State.SetGreetings);
        }


        #endregion
    }
}
