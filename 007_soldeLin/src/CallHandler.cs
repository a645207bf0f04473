/*
 * Bridges plugin add-ins and the phone client. Plugins call the public methods to place calls,
 * transfer, hold, mute, send DTMF and change profiles, and they subscribe to events that relay
 * call, connection and profile changes. Outgoing requests pass Prologue, which checks the calling
 * assembly and the server connection, and then go to Biz.Instance or to the server channel through
 * MakeRequest. Connection updates arrive through OnCallStatus and the OnCall* methods. They are
 * folded into the shared CallStatusList under _sync and fired to subscribers. MakeCallAction
 * blocks its caller on _makeCallMonitor until OnCallStatus sees the new outgoing call and pulses
 * it, or until the timeout passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyPhone.Notifications;
using MyPhonePlugins;
using CallState = MyPhonePlugins.CallState;
using System.Threading;
using _soldeLin.Helpers;
using _soldeLin.Plugins;
using System.Reflection;
using ProtoBuf;
using _soldeLin.Plugins.SkypeForBusiness;
using _soldeLin.ViewModel;

namespace _soldeLin
{
    class CallHandler : IMyPhoneCallHandler, IExtensionInfo
    {
        /// <summary>
        /// OnCallHold, OnCallMuted and OnCallStatus take this lock, so their read, change and fire
        /// steps on the shared call objects do not interleave.
        /// </summary>
        private readonly object _sync = new object();

        private readonly CallStatusLicensedEvent _callStatusChanged = new CallStatusLicensedEvent();
        private readonly MyPhoneStatusLicensedEvent _myPhoneStatusChanged = new MyPhoneStatusLicensedEvent();
        /// <summary>
        /// Holds the live call objects keyed by connection id. ActiveCalls hands out copies, while
        /// the OnCall* methods change the stored objects in place.
        /// </summary>
        private readonly CallStatusList _callList = new CallStatusList();

        private readonly LicensedEvent<ProfileExtendedStatusChangedEventArgs> _profileExtendedStatusChanged = new LicensedEvent<ProfileExtendedStatusChangedEventArgs>();
        private readonly LicensedEvent<CurrentProfileChangedEventArgs> _currentProfileChanged = new LicensedEvent<CurrentProfileChangedEventArgs>();

        /// <summary>
        /// Pairs a caller blocked in MakeCallAction with OnCallStatus: the caller waits on this
        /// object, and OnCallStatus stores the new call in _makeCallStatus and pulses it.
        /// </summary>
        private readonly object _makeCallMonitor = new object();
        /// <summary>
        /// Last outgoing call recorded by OnCallStatus. It is never cleared, so it keeps its value
        /// until the next outgoing call replaces it.
        /// </summary>
        private CallStatus _makeCallStatus;


        public event CallInfoHandler OnCallStatusChanged
        {
            add { _callStatusChanged.Add(value); }
            remove { _callStatusChanged.Remove(value); }
        }
        
        public event MyPhoneStatusHandler OnMyPhoneStatusChanged
        {
            add { _myPhoneStatusChanged.Add(value); }
            remove { _myPhoneStatusChanged.Remove(value); }
        }

        public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged
        {
            add { _currentProfileChanged.Add(value); }
            remove { _currentProfileChanged.Remove(value); }
        }

        public event EventHandler<ProfileExtendedStatusChangedEventArgs> ProfileExtendedStatusChanged
        {
            add { _profileExtendedStatusChanged.Add(value); }
            remove { _profileExtendedStatusChanged.Remove(value); }
        }

        /// <summary>
        /// Both values are milliseconds passed to Monitor.Wait in MakeCallAction. The second
        /// applies when profiles use CTI but the phone model does not support it.
        /// </summary>
        public int MakeCallTimeout { get; set; }
        public int MakeCallTimeoutCtiUnsupported { get; set; }

        public CallStatus[] ActiveCalls
        {
            get
            {
                // The copies are made under the list's own lock, so later updates to the stored
                // calls do not show through in the returned array.
                CallStatus[] ret = _callList.GetCallStatusList().ToArray();
                return ret;
            }
        }


        public UserProfileStatus[] Profiles
        {
            get
            {
                // A profile is marked active when its Id equals the channel's CurrentProfile, and
                // its custom message becomes ExtendedStatus.
                MyExtensionInfo channelInfo = App.Channel.MyInfo;
                var ret = channelInfo.MyProfiles.Items.Select(x => new UserProfileStatusImplementation
                {
                    IsActive = channelInfo.CurrentProfile == x.Id,
                    ProfileId = x.Id.Value,
                    Name = x.Name,
                    CustomName = x.CustomName,
                    ExtendedStatus = x.CustomMessage
                }).ToArray();
                return ret;
            }
        }

        public MyPhoneStatus Status
        {
            get
            {
                if (App.Channel == null || !App.Channel.IsAuthenticated)
                    return MyPhoneStatus.Disconnected;
                else
                    return MyPhoneStatus.Connected;
            }
        }

        /// <summary>
        /// Any exception from a subscriber is logged here instead of escaping, because every caller
        /// of this method still holds _sync.
        /// </summary>
        private void FireCallStatusChanged(CallStatusImpl cs)
        {
            try
            {
                _callStatusChanged.Fire(this, cs);
            }
            catch (Exception exc)
            {
                Log.Error("Plugin method caused exception: " + exc);
            }
        }

        public void OnCallHold(bool hold, string tag3CX)
        {
            lock (_sync)
            {
                // Unknown tags are ignored. An unchanged flag returns early, so subscribers only
                // hear about real transitions.
                CallStatusImpl cs = _callList.GetCallStatus(tag3CX);
                if (cs == null)
                    return;
                if (cs.IsHold == hold)
                    return;
                cs.IsHold = hold;
                FireCallStatusChanged(cs);
            }
        }

        public void OnCallMuted(bool muted, string tag3CX)
        {
            lock (_sync)
            {
                // Follows the same pattern as OnCallHold: unknown tags and repeated values are
                // ignored; otherwise the stored call is changed in place and fired.
                CallStatusImpl cs = _callList.GetCallStatus(tag3CX);
                if (cs == null)
                    return;
                if (cs.IsMuted == muted)
                    return;
                cs.IsMuted = muted;
                FireCallStatusChanged(cs);
            }
        }

        public void OnCallStatus(LocalConnection data)
        {
            lock (_sync)
            {
                // Inserts, updates or removes the call for this connection and returns it. Null
                // means an update or delete for an unknown id, or another action, and then nothing
                // is fired.
                CallStatusImpl cs = _callList.GetCallStatus(data);
                if (cs == null)
                    return;
                // Outgoing calls are recognised in two ways. Normally that happens when the call
                // is Dialing. When profiles use CTI on a phone model without CTI support, it
                // happens when a new connection is inserted in Setup. Example: with isCtiProfiles
                // false, an outgoing call updated to Dialing releases the waiter with this call.
                bool isCtiProfiles = Biz.Instance.IsProfilesUsingCTI && !Biz.Instance.IsPhoneModelSupportsCTI;
                if ((!isCtiProfiles && !cs.Incoming && cs.State == CallState.Dialing) ||
                    (isCtiProfiles && !cs.Incoming && cs.State == CallState.Setup && data.Action == ActionType.Inserted))
                {
                    // make call request was accepted
                    lock (_makeCallMonitor)
                    {
                        // MakeCallAction holds this lock while it issues its request. A status
                        // arriving meanwhile therefore blocks until the waiter is inside
                        // Monitor.Wait, so the pulse is not missed. If no thread is waiting, the
                        // pulse is dropped but the call is still stored.
                        _makeCallStatus = cs;
                        Monitor.Pulse(_makeCallMonitor);
                    }
                }
                // Calls still in transfer (TryingToTransfer), or with no state at all, stay silent
                // until they settle. Removals always fire, so add-ins see every call finish.
                if (data.Action == ActionType.Deleted || data.State.GetValueOrDefault(LocalConnectionState.TryingToTransfer) != LocalConnectionState.TryingToTransfer)
                    FireCallStatusChanged(cs);
            }
        }

        /// <summary>
        /// The profile and phone-status relays fire directly, without taking _sync.
        /// </summary>
        public void OnProfileExtendedStatusChanged(int profileId, string message)
        {
            _profileExtendedStatusChanged.Fire(this, new ProfileExtendedStatusChangedEventArgs(profileId, message));
        }


        public void OnCurrentProfileChanged(int OldProfileId, int NewProfileId)
        {
            _currentProfileChanged.Fire(this, new CurrentProfileChangedEventArgs(OldProfileId, NewProfileId));
        }

        public void FireMyPhoneStatus(MyPhoneStatus data)
        {
            _myPhoneStatusChanged.Fire(this, data);
        }

        public void DropCall(string callId)
        {
            try
            {
                // The calling assembly is captured in each public method rather than inside
                // Prologue, because called there it would name this assembly instead of the
                // plugin's.
                Prologue(Assembly.GetCallingAssembly());

                Biz.Instance.OnDropCallRequest(new DropCallEventArgs(callId));
            }
            catch (Exception ex)
            {
                // Errors, including a refused Prologue, are logged and not rethrown, so the plugin
                // is not told that the drop failed.
                Log.Error("Error occurred when trying to drop call for callId: " + callId + " in plugin handler");
                Log.Exception(ex);
            }
        }

        public CallStatus MakeCall(string destination)
        {
            // Dials the destination as an extension with default options and blocks until
            // OnCallStatus reports the new call or the timeout passes.
            return MakeCallAction(Assembly.GetCallingAssembly(), () => Biz.Instance.OnOutgoingCallChanged(
                        new OutgoingCallEventArgs(destination, CallDestinationType.Extension, MakeCallOptions.Default)));
        }

        public CallStatus MakeCall(string destination, MakeCallOptions options)
        {
            Assembly assembly = Assembly.GetCallingAssembly();

            // The SfB flag is tested as a bit mask, so other options set alongside it still travel
            // on to MakeCallBySfbEmail.
            bool isSfbMakeCall = (options & MakeCallOptions.UseSfbForDestinationAsAdContactEmail) ==
                     MakeCallOptions.UseSfbForDestinationAsAdContactEmail;
            if (!isSfbMakeCall)
                return MakeCallByNumber(assembly, destination, options);
            else
                return MakeCallBySfbEmail(assembly, destination, options);
        }

        private CallStatus MakeCallByNumber(Assembly assembly, string destination,
                                            MakeCallOptions options)
        {
            Action act = () => Biz.Instance.OnOutgoingCallChanged(
                        new OutgoingCallEventArgs(destination, CallDestinationType.Extension, options));


            // Without NoUseSimpleClient, the caller waits for the call status. With it, the
            // request is sent at once and an EmptyCallStatus returns immediately. In that branch,
            // Prologue failures are thrown to the plugin, whereas MakeCallAction logs them.
            bool isNoUseSimpleClient = (options & MakeCallOptions.NoUseSimpleClient) ==
                                       MakeCallOptions.NoUseSimpleClient;
            if (!isNoUseSimpleClient)
                return MakeCallAction(assembly, act);
            else
            {
                Prologue(assembly);


                act();

                return new EmptyCallStatus();
            }
        }


        private void ActivateMainWindowInUiThread()
        {
            // On the dispatcher thread the window is activated directly. From any other thread the
            // activation is queued with InvokeAsync, and this method returns without waiting.
            if (Thread.CurrentThread == System.Windows.Application.Current.Dispatcher.Thread)
            {
                App.ActivateMainWindow();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.InvokeAsync(App.ActivateMainWindow, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }


        private void MakeCallToSkypeNumber(Assembly assembly,string number,
                                           MakeCallOptions options)
        {
            // This call can block for up to the make-call timeout before the main window is
            // brought forward.
            MakeCallByNumber(assembly, number, options);

            ActivateMainWindowInUiThread();
        }

        private CallStatus MakeCallBySfbEmail(Assembly assembly, string destination, 
                                              MakeCallOptions options)
        {
            try
            {
                // A destination starting with "<tel:" carries a number that is extracted and
                // dialled. Anything else is used to look up a contact, and a null contact or one
                // with no numbers leads to no call.
                if (destination.StartsWith("<tel:"))
                {
                    string number = SfbIntegration.GetNumberFromSkypeTelString(destination);
                    MakeCallToSkypeNumber(assembly, number, options);
                }
                else
                {
                    // If the destination is an email so get contact
                    SfbContact contact = SfbIntegration.GetSfbContact(destination);
                    if (contact != null && contact.PhoneNumbers.Count > 0)
                    {
                        // if it has only one number make call with that number
                        if (contact.PhoneNumbers.Count == 1)
                        {
                            string number = contact.PhoneNumbers.First().Number;

                            MakeCallByNumber(assembly, number, options);
                            ActivateMainWindowInUiThread();
                        }
                        else
                        {
                            // or show the contact card with all its numbers
                            if (Thread.CurrentThread == System.Windows.Application.Current.Dispatcher.Thread)
                            {
                                ShowSfbContact(contact);
                            }
                            else
                            {
                                // ShowSfbContact touches the main window, so from other threads it
                                // is queued to the dispatcher, and the card may appear after this
                                // method has returned.
                                System.Windows.Application.Current.Dispatcher.InvokeAsync(
                                    () => ShowSfbContact(contact),
                                    System.Windows.Threading.DispatcherPriority.Normal);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("MakeCallBySfbEmail exception: " + e);
            }
            // The result of MakeCallByNumber is discarded, so every path, including a successful
            // dial or a logged exception, returns an EmptyCallStatus.
            return new EmptyCallStatus();
        }

        /// <summary>
        /// Copies the first two work, home and mobile numbers into the Business/Business2,
        /// Home/Home2 and Number/Mobile2 slots; the mobile list runs last, so its first entry
        /// replaces Number.
        /// </summary>
        private static PhoneBookContact PbContactFromSfbContact(SfbContact sbContact)
        {
            var pbContact = new PhoneBookContact()
            {
                FullName = sbContact.DisplayName,
                ContactType = new ContactTypeVM(global::ExternalContacts.ExtendedContactType.SkypeForBusiness),
                Number = sbContact.GetPhoneNumberByType(SfbPhoneType.MobilePhone),
                Other = sbContact.GetPhoneNumberByType(SfbPhoneType.OtherPhone)
            };

            // Example: work numbers [A, B, C] give Business = A and Business2 = B, and C is not
            // copied.
            var workNumbers = sbContact.GetPhoneNumbersByType(SfbPhoneType.WorkPhone);
            if (workNumbers.Count > 0)
            {
                pbContact.Business = workNumbers[0];
            }
            if (workNumbers.Count > 1)
            {
                pbContact.Business2 = workNumbers[1];
            }

            var homeNumbers = sbContact.GetPhoneNumbersByType(SfbPhoneType.HomePhone);
            if (homeNumbers.Count > 0)
            {
                pbContact.Home = homeNumbers[0];
            }
            if (homeNumbers.Count > 1)
            {
                pbContact.Home2 = homeNumbers[1];
            }

            var mobileNumbers = sbContact.GetPhoneNumbersByType(SfbPhoneType.MobilePhone);
            if (mobileNumbers.Count > 0)
            {
                pbContact.Number = mobileNumbers[0];
            }
            if (mobileNumbers.Count > 1)
            {
                pbContact.Mobile2 = mobileNumbers[1];
            }

            return pbContact;
        }

        private static void ShowSfbContact(SfbContact contact)
        {
            PhoneBookContact pbContact = PbContactFromSfbContact(contact);


            // Callers run this on the UI thread because it reads, shows and activates the main
            // window before raising the contact operation.
            App.ActivateMainWindow();
            var mainWindow = ((MainWindow)App.Current.MainWindow);
            if (!mainWindow.IsVisible)
                mainWindow.Show();
            mainWindow.Activate();
            Biz.Instance.OnContactInfoOperationChanged(
                new ContactInfoEventArgs(pbContact));
        }


        public CallStatus BeginTransfer(string callId, string destination)
        {
            // Unlike the other transfer methods, this one goes through MakeCallAction. It blocks
            // until OnCallStatus reports an outgoing call and returns that status.
            return MakeCallAction(Assembly.GetCallingAssembly(), () => Biz.Instance.OnMyCallAction(new MyCallActionEventArgs(
                        callId, MyCallActionType.AttendedTransfer, destination)));
        }

        public void BlindTransfer(string callId, string destination)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Transfer, callId, destination);
        }

        public void CancelTransfer(string callId)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.CancelTransfer, callId);
        }

        public void CompleteTransfer(string callId)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.CompleteTransfer, callId);
        }

        public void Activate(string callId)
        {
            // Passes ActivateOptions.Default as the action parameter, the same as ActivateEx with
            // default options.
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Activate, callId, ActivateOptions.Default);
        }

        public void ActivateEx(string callId, ActivateOptions options)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Activate, callId, options);
        }

        public void SetActiveProfile(int ProfileId)
        {
            Prologue(Assembly.GetCallingAssembly());
            
            // The server must acknowledge the change or MakeRequest throws. Unlike the call
            // methods, that exception reaches the plugin.
            RequestChangeStatus request = new RequestChangeStatus() { ProfileId = ProfileId};

            MakeRequest(request);
            
        }

        public void SetProfileExtendedStatus(int ProfileId, string status)
        {
            Prologue(Assembly.GetCallingAssembly());

            // Sends one profile with only Id and CustomMessage set, marked Updated both on the
            // item and on the container.
            ForwardingProfiles profiles = new ForwardingProfiles();
            profiles.Items.Add(new ForwardingProfile { Id = ProfileId, CustomMessage = status, Action = ActionType.Updated});
            RequestUpdateFwdProfile request = new RequestUpdateFwdProfile();
            request.Update = profiles;
            request.Update.Action = ActionType.Updated;

            MakeRequest(request);
        }

        public string Number { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }


        /// <summary>
        /// Throws InvalidOperationException when the assembly is not permitted, or when the channel
        /// is missing or not authenticated.
        /// </summary>
        private void Prologue(Assembly callingAssembly)
        {
            Assembly assembly = callingAssembly;
            if (!AssemblyFuncs.IsCallAllowed(assembly))
                throw new InvalidOperationException("Function call is not allowed");
            if (App.Channel == null || !App.Channel.IsAuthenticated)
                throw new InvalidOperationException("Cannot proceed while disconnected");

        }

        private void MakeRequest(IExtensible request)
        {
            // The response must be a ResponseAcknowledge whose Success is true. A missing Success
            // counts as failure, and the server's message becomes the exception text.
            var response = App.Channel.Request(request) as MyPhone.Notifications.ResponseAcknowledge;

            if (response == null)
                throw new Exception("Server response is not ResponseAcknowledge");
            if (!response.Success.HasValue || !response.Success.Value)
                throw new Exception(response.Message);
            
        }
        
        /// <summary>
        /// The request is issued while holding _makeCallMonitor. Monitor.Wait then releases the
        /// lock and waits up to the chosen timeout for OnCallStatus to pulse. Any exception,
        /// including the timeout and Prologue failures, is logged, and the method returns
        /// _makeCallStatus as it stands at that point.
        /// </summary>
        private CallStatus MakeCallAction(Assembly callingAssembly, Action action)
        {
            try
            {
                Prologue(callingAssembly);

                lock (_makeCallMonitor)
                {
                    action();

                    // This uses the same mode test as OnCallStatus, which decides when the pulse
                    // comes. Example: with CTI profiles on a phone model without CTI,
                    // MakeCallTimeoutCtiUnsupported is used.
                    int timeout = (Biz.Instance.IsProfilesUsingCTI &&
                                   !Biz.Instance.IsPhoneModelSupportsCTI)
                                      ? MakeCallTimeoutCtiUnsupported
                                      : MakeCallTimeout;

                    if (Monitor.Wait(_makeCallMonitor, timeout))
                    {
                        return _makeCallStatus;
                    }
                    throw new TimeoutException("Timeout while making a call");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to initiate call in plugin handler");
                Log.Exception(ex);
            }

            return _makeCallStatus;
        }


        /// <summary>
        /// Shared path for the call actions that do not wait. After Prologue, it hands the action,
        /// call id and optional parameter to Biz.Instance and waits for no status. Prologue
        /// failures reach the plugin as InvalidOperationException.
        /// </summary>
        private void Action(Assembly callingAssembly, MyCallActionType action, string callId, object param = null)
        {
            Prologue(callingAssembly);

            Biz.Instance.OnMyCallAction(new MyCallActionEventArgs(
                        callId, action, param));
        }

        public void Hold(string callId, bool holdOn)
        {
            // holdOn travels as the action parameter, so one action type serves both hold and
            // resume.
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Hold, callId, holdOn);
        }

        public void Mute(string callId)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Mute, callId);
        }

        public void SendDTMF(string callId, string dtmf)
        {
            Action(Assembly.GetCallingAssembly(), MyCallActionType.SendDTMF, callId, dtmf);
        }

        public void SetQueueLoginStatus(bool loggedIn)
        {
            Prologue(Assembly.GetCallingAssembly());
            // Only QueueStatus is set on the request, and the server must acknowledge it or
            // MakeRequest throws.
            MakeRequest(new RequestChangeStatus { QueueStatus = loggedIn });
        }

        public void Show(MyPhonePlugins.Views view, ShowOptions options)
        {
            // Show has no call, so an empty call id is sent and the view travels as the parameter.
            Action(Assembly.GetCallingAssembly(), MyCallActionType.Show, string.Empty, view);
        }
    }
}
