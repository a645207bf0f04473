/*
 * Tracks phone calls reported through a call handler and turns their state changes into contact
 * pop-up and call-journaling hooks for subclasses. MakeCall records one pending outbound call and
 * starts a one-shot failure timer. Call status events are queued to the thread pool, classified as
 * inbound or outbound, and routed to the arrival, connected and ended handlers. Under a shared
 * lock, those handlers keep inbound and outbound tables keyed by the call id prefix. The pending
 * outbound descriptor moves into the outbound table on the first outbound arrival or connect,
 * which also disposes the timer; if neither comes in time, the timer callback clears it.
 * Subclasses override onShowContact, onStoreCallInformation and doMakeCall to act on these
 * transitions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MyPhonePlugins;

namespace CRMPluginUtils
{
    /// <summary>
    /// Base for call notifiers; the pending descriptor, both call tables and
    /// lastOutboundRealTimeCallId are per-instance state shared by the timer thread and the
    /// thread-pool handlers.
    /// </summary>
    public abstract class AbsCallNotifier
    {
        #region Constructor

        /// <summary>
        /// Stores the log file name used by every log line and the handler that doMakeCall dials
        /// through by default.
        /// </summary>
        protected AbsCallNotifier(string loggerFileName, IMyPhoneCallHandler callHandler)
        {
            this.loggerFileName = loggerFileName;
            this.callHandler = callHandler;
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Make a call, this function can be invoked by MyPhone's CallHandler
        /// </summary>
        protected CallStatus MakeCall(ContactInfo contactInfo)
        {
            // A null contactInfo throws here, before the try block, so that exception reaches the
            // caller.
            string destination = contactInfo.Number;

            try
            {
                // Only one outbound call may be pending at a time; a second request shows an error
                // box and falls through to return null without dialing.
                if (pendingOutboundCallDescriptor != null)
                {
                    string message = string.Format("Another outbound call is in progress, call to number '{0}' will not be performed.", destination);
                    MessageBox.Show(message, "BRIVOLIA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The pending descriptor is stamped with the request time and keeps the
                    // caller's ContactInfo, so a later journal entry can use the contact chosen
                    // here.
                    pendingOutboundCallDescriptor = new CallDescriptor(new CallInformation(DateTime.Now, CallTypes.Outbound, destination, contactInfo));
                    // Any earlier timer is disposed before the new one is created, so only the
                    // latest request can clear the pending descriptor.
                    if (outboundCallFailureTimer != null)
                        outboundCallFailureTimer.Dispose();

                    // One-shot timer: it fires once after the configured milliseconds (30000 when
                    // unset), because the period is Timeout.Infinite.
                    outboundCallFailureTimer = new System.Threading.Timer(onOutboundCallFailureTimeout, null, GeneralConfiguration.OutboundCallFailureMillisecondsTimeout, Timeout.Infinite);
                    string phoneToCall = PhoneMatchHelper.StripNonDigits(destination);

                    LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Making call to '" + phoneToCall + "' - Original destination='" + destination + "'");

                    // The dialing result is returned as is; the pending descriptor stays set until
                    // an outbound arrival, a connect or the timer claims it.
                    return doMakeCall(this.callHandler, phoneToCall);
                }
            }
            catch (Exception ex)
            {
                // Clearing the pending descriptor on failure keeps a failed dial from blocking the
                // next MakeCall.
                pendingOutboundCallDescriptor = null;

                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Error executing callHandler.MakeCall(" + destination + "): " + ErrorHelper.GetErrorDescription(ex));
            }
            // Null is returned both when another call is pending and when dialing threw.
            return null;
        }
        /// <summary>
        /// Overridable dialing step; the default forwards the digits-only number to the handler's
        /// MakeCall.
        /// </summary>
        protected virtual CallStatus doMakeCall(IMyPhoneCallHandler callHandler, string destination)
        {
            return callHandler.MakeCall(destination);
        }
        /// <summary>
        /// Runs on a timer thread. It drops a pending descriptor that no call event has claimed,
        /// then disposes the timer so it cannot fire again.
        /// </summary>
        private void onOutboundCallFailureTimeout(object state)
        {
            if (pendingOutboundCallDescriptor != null)
            {
                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Clearing pendingOutboundCallDescriptor, the establishment of the outgoing call has taken too long. If you're experiencing this problem too often, consider changing the configuration parameter 'OutboundCallFailureMillisecondsTimeout' in section [General] into the configuration file %AppData%\\BRIVOLIAPhone for Windows\\3CXCRMUser.ini. If the parameter is missing, the default value is 30000 (ie 30 seconds). Be aware that you will not be able to make a second outbound call until this time period elapses.");
                pendingOutboundCallDescriptor = null;
            }

            if (outboundCallFailureTimer != null)
            {
                outboundCallFailureTimer.Dispose();
                outboundCallFailureTimer = null;
            }
        }
        /// <summary>
        /// Function that receives notifications of MyPhone status changes
        /// </summary>
        protected void onMyPhoneStatusChanged(object sender, MyPhoneStatus status)
        {
            // The extension is captured only on an Ok status; on any other status the previous
            // value is kept and logged.
            if (status == MyPhoneStatus.Ok)
                extensionInfo = sender as IExtensionInfo;

            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("MyPhoneStatusChanged - Status='{0}' - Extension='{1}'", status, extensionInfo == null ? string.Empty : extensionInfo.Number));
        }

        /// <summary>
        /// Function that receives notifications of Call status changes
        /// </summary>
        protected void onCallStatusChanged(object sender, CallStatus callStatus)
        {
            // Queued to the thread pool so the notifying thread returns at once. Work items may
            // run concurrently, and the per-state handlers serialize on lockObj.
            ThreadPool.QueueUserWorkItem(onCallStatusChangedHandler, callStatus);
        }

        private void onCallStatusChangedHandler(object state)
        {
            try
            {
                CallStatus callStatus = state as CallStatus;

                // Only the text before the first ':' is used as the call id; "17:2" becomes "17",
                // and a null or empty CallID becomes empty.
                string callId = string.IsNullOrEmpty(callStatus.CallID) ? string.Empty : callStatus.CallID.Split(':')[0];

                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("CallStatusChanged - CallID='{0}' - RealTimeCallID='{1}' - Incoming='{2}' - OtherPartyNumber='{3}' - State='{4}'",
                    callStatus.CallID, callId, callStatus.Incoming, callStatus.OtherPartyNumber, callStatus.State));

                // Only Ringing, Dialing, Connected and Disconnected are handled; other states are
                // logged and ignored.
                switch (callStatus.State)
                {
                    case CallState.Ringing:
                    case CallState.Dialing:

                        // When the other party is our own extension, the event is forced to
                        // outbound, and its id is remembered so that later Connected and
                        // Disconnected events for it are treated as outbound too, whatever the
                        // Incoming flag says.
                        if (extensionInfo != null && extensionInfo.Number == callStatus.OtherPartyNumber)
                        {
                            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("CallStatusChanged - CallID='{0}' - RealTimeCallID='{1}' - notification will be sent as 'Outbound call' because it belongs to our extension.", callStatus.CallID, callId));

                            lastOutboundRealTimeCallId = callId;

                            onCallArrival(callStatus, callStatus.OtherPartyNumber, CallTypes.Outbound, callId);
                        }
                        else
                            onCallArrival(callStatus, callStatus.OtherPartyNumber, callStatus.Incoming ? CallTypes.Inbound : CallTypes.Outbound, callId);

                        break;
                    case CallState.Connected:
                        // The match uses the id remembered at Ringing or Dialing; other calls fall
                        // back to the Incoming flag.
                        if (callId == lastOutboundRealTimeCallId)
                        {
                            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("CallStatusChanged - CallID='{0}' - RealTimeCallID='{1}' - notification will be sent as 'Outbound call' because it belongs to our extension.", callStatus.CallID, callId));

                            onCallConnected(callStatus, CallTypes.Outbound, callId, callStatus.OtherPartyNumber);
                        }
                        else onCallConnected(callStatus, callStatus.Incoming ? CallTypes.Inbound : CallTypes.Outbound, callId, callStatus.OtherPartyNumber);
                        break;
                    case CallState.Disconnected:
                        if (callId == lastOutboundRealTimeCallId)
                        {
                            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("CallStatusChanged - CallID='{0}' - RealTimeCallID='{1}' - notification will be sent as 'Outbound call' because it belongs to our extension.", callStatus.CallID, callId));

                            onCallEnded(callStatus, CallTypes.Outbound, callId);
                        }
                        else onCallEnded(callStatus, callStatus.Incoming ? CallTypes.Inbound : CallTypes.Outbound, callId);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every exception from classification or the handlers ends here, so nothing
                // escapes the thread-pool work item.
                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Error notifying CallStatusChanged event: " + ErrorHelper.GetErrorDescription(ex));
            }
        }
        /// <summary>
        /// Registers a ringing or dialing call. Inbound calls may open the contact pop-up on ring,
        /// while outbound calls adopt the pending MakeCall descriptor or get a new table entry.
        /// </summary>
        private void onCallArrival(CallStatus callStatus, string contactNumber, CallTypes callType, string callId)
        {
            lock (this.lockObj)
            {
                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Call arrived" +
                    " - contactNumber='" + contactNumber + "'" +
                    " - callType='" + callType.ToString() + "'" +
                    " - callId='" + callId + "'.");

                if (callType == CallTypes.Inbound)
                {
                    try
                    {
                        // A caller number of "MakeCall", in any case, is treated as the echo of an
                        // outbound request and is not tracked as inbound.
                        if (contactNumber.Equals("MakeCall", StringComparison.CurrentCultureIgnoreCase))
                        {
                            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call from contactNumber='" + contactNumber + "' ignored because it belongs to an outbound call notification.");
                            return;
                        }

                        // With the filter on, short caller ids are dropped; with a minimum of 3,
                        // "201" (length 3) is ignored while "2015" is tracked.
                        if (GeneralConfiguration.OnlyShowContactDetailsForLargeNumbers)
                        {
                            int minCallerIdLengthForContactDetails = GeneralConfiguration.MinCallerIdLengthForContactDetails;

                            if (contactNumber.Length <= minCallerIdLengthForContactDetails)
                            {
                                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call from contactNumber='" + contactNumber + "' ignored because its length is equal or less than '" + minCallerIdLengthForContactDetails.ToString() + "'.");
                                return;
                            }
                        }

                        // A repeated arrival for the same id adds a leg rather than a second entry
                        // or pop-up.
                        if (this.inboundCallTable.ContainsKey(callId))
                        {
                            LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call from contactNumber='" + contactNumber + "' ignored because the same callId='" + callId + "' has been already notified, incrementing leg count.");
                            this.inboundCallTable[callId].IncrementLegCount();
                        }
                        else
                        {
                            CallDescriptor inboundCallDescriptor = new CallDescriptor(new CallInformation(DateTime.Now, CallTypes.Inbound, contactNumber));
                            this.inboundCallTable.Add(callId, inboundCallDescriptor);

                            if (GeneralConfiguration.ContactDetailsOpenMode == ContactDetailsOpenModes.OnRing)
                            {
                                // The flag is set before the lookup, so it stays true even if
                                // onShowContact throws; onCallEnded journals only calls with this
                                // flag.
                                inboundCallDescriptor.CallInformation.PopUpShown = true;

                                ContactInfo contactInfo = onShowContact(contactNumber, GeneralConfiguration.CreateContactIfNotFound, callStatus);
                                // A null result leaves ContactInfo unset, and the inbound
                                // descriptor is created without one.
                                if (contactInfo != null)
                                    inboundCallDescriptor.CallInformation.ContactInfo = contactInfo;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("An error occurred processing an inbound call from {0}: {1}", contactNumber, ErrorHelper.GetErrorDescription(ex)));
                    }
                    // Every inbound path returns here, so inbound calls never touch the pending
                    // outbound descriptor.
                    return;
                }

                // The first outbound arrival after MakeCall claims the pending descriptor under
                // this call id, whatever number it reports, and stops the failure timer.
                if (pendingOutboundCallDescriptor != null)
                {
                    this.outboundCallTable.Add(callId, pendingOutboundCallDescriptor);
                    pendingOutboundCallDescriptor = null;

                    LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call added to table.");

                    if (outboundCallFailureTimer != null)
                    {
                        outboundCallFailureTimer.Dispose();
                        outboundCallFailureTimer = null;
                    }
                }
                else
                {
                    // Outbound calls not started through MakeCall are tracked by id; a repeat only
                    // adds a leg.
                    if (this.outboundCallTable.ContainsKey(callId))
                    {
                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call ignored because the same callId='" + callId + "' has been already notified, incrementing leg count.");
                        this.outboundCallTable[callId].IncrementLegCount();
                    }
                    else
                    {
                        CallDescriptor outboundCallDescriptor = new CallDescriptor(new CallInformation(DateTime.Now, CallTypes.Outbound, contactNumber));
                        this.outboundCallTable.Add(callId, outboundCallDescriptor);
                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call with callId='" + callId + "' added to table.");
                    }
                }
            }
        }
        /// <summary>
        /// Marks a call as answered. Inbound calls may open the contact pop-up on answer, and
        /// outbound calls may adopt the pending descriptor if no arrival claimed it.
        /// </summary>
        private void onCallConnected(CallStatus callStatus, CallTypes callType, string callId, string contactNumber)
        {
            lock (this.lockObj)
            {
                LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Call connected" +
                    " - callType='" + callType.ToString() + "'" +
                    " - callId='" + callId + "'.");

                if (callType == CallTypes.Inbound)
                {
                    try
                    {
                        CallDescriptor callDescriptor;

                        // An inbound connect with no prior arrival, for example one filtered or
                        // missed at ring time, gets a fresh entry here.
                        if (!this.inboundCallTable.ContainsKey(callId))
                        {
                            callDescriptor = new CallDescriptor(new CallInformation(DateTime.Now, callType, contactNumber));
                            this.inboundCallTable.Add(callId, callDescriptor);
                        }
                        else callDescriptor = this.inboundCallTable[callId];

                        // Only the first connect of a call still in NotAnswered state is acted on;
                        // later connects for the same id are just logged.
                        if (callDescriptor.CallInformation.CallState == CallStates.NotAnswered)
                        {
                            if (GeneralConfiguration.OnlyShowContactDetailsForLargeNumbers)
                            {
                                int minCallerIdLengthForContactDetails = GeneralConfiguration.MinCallerIdLengthForContactDetails;

                                if (contactNumber.Length <= minCallerIdLengthForContactDetails)
                                {
                                    LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call from contactNumber='" + contactNumber + "' ignored because its length is equal or less than '" + minCallerIdLengthForContactDetails.ToString() + "'.");
                                    // This return comes before the state change, so the entry
                                    // stays NotAnswered and stays in the table until the call
                                    // ends.
                                    return;
                                }
                            }

                            callDescriptor.CallInformation.CallState = CallStates.Answered;

                            if (GeneralConfiguration.ContactDetailsOpenMode == ContactDetailsOpenModes.OnAnswer)
                            {
                                callDescriptor.CallInformation.PopUpShown = true;

                                // The lookup uses the number stored at arrival, not the number
                                // carried by this connect event.
                                ContactInfo contactInfo = onShowContact(callDescriptor.CallInformation.ContactNumber, GeneralConfiguration.CreateContactIfNotFound, callStatus);
                                if (contactInfo != null)
                                    callDescriptor.CallInformation.ContactInfo = contactInfo;
                            }
                        }
                        else LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call connected - Notification ignored because callId='" + callId + "' is already connected.");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("An error occurred processing a call connected event: {0}", ErrorHelper.GetErrorDescription(ex)));
                    }
                    return;
                }

                if (this.outboundCallTable.ContainsKey(callId))
                    outboundCallTable[callId].CallInformation.CallState = CallStates.Answered;
                else
                {
                    // A connect with no earlier outbound arrival still claims the pending
                    // descriptor, already marked answered, and stops the failure timer.
                    if (pendingOutboundCallDescriptor != null)
                    {
                        pendingOutboundCallDescriptor.CallInformation.CallState = CallStates.Answered;
                        this.outboundCallTable.Add(callId, pendingOutboundCallDescriptor);
                        pendingOutboundCallDescriptor = null;

                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call added to table.");

                        if (outboundCallFailureTimer != null)
                        {
                            outboundCallFailureTimer.Dispose();
                            outboundCallFailureTimer = null;
                        }
                    }
                    else LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call connected - Notification ignored because callId='" + callId + "' is unknown.");
                }
            }
        }
        /// <summary>
        /// Finishes a call: stamps End, hands the call to onStoreCallInformation when configured,
        /// and removes the table entry. Unknown ids are only logged.
        /// </summary>
        private void onCallEnded(CallStatus callStatus, CallTypes callType, string callId)
        {
            lock (this.lockObj)
            {
                try
                {
                    LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Call ended" +
                        " - callType='" + callType.ToString() + "'" +
                        " - callId='" + callId + "'.");

                    if (callType == CallTypes.Inbound)
                    {
                        if (this.inboundCallTable.ContainsKey(callId))
                        {
                            CallInformation callInformation = this.inboundCallTable[callId].CallInformation;

                            // Inbound calls are journaled only if a pop-up was shown for them, on
                            // ring or on answer.
                            if (GeneralConfiguration.StoreCallInformation && callInformation.PopUpShown)
                            {
                                callInformation.End = DateTime.Now;

                                onStoreCallInformation(callInformation, callStatus);
                            }

                            // The entry is removed on the first Disconnected for this id; the leg
                            // count is not consulted.
                            this.inboundCallTable.Remove(callId);
                        }
                        else LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Inbound Call ended - Notification ignored because callId='" + callId + "' is unknown.");
                    }
                    else
                    {
                        if (this.outboundCallTable.ContainsKey(callId))
                        {
                            CallDescriptor outboundCallDescriptor = this.outboundCallTable[callId];

                            if (GeneralConfiguration.StoreCallInformation)
                            {
                                CallInformation callInformation = outboundCallDescriptor.CallInformation;
                                callInformation.End = DateTime.Now;

                                // Outbound calls are journaled whether or not a pop-up was shown,
                                // except short numbers when the length filter is on.
                                if (GeneralConfiguration.OnlyShowContactDetailsForLargeNumbers)
                                {
                                    int minCallerIdLengthForContactDetails = GeneralConfiguration.MinCallerIdLengthForContactDetails;
                                    if (callInformation.ContactNumber.Length <= minCallerIdLengthForContactDetails)
                                    {
                                        LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call ended - Journaling ignored because contactNumber='" + callInformation.ContactNumber + "' has a length equal or less than '" + minCallerIdLengthForContactDetails.ToString() + "'.");
                                    }
                                    else onStoreCallInformation(callInformation, callStatus);
                                }
                                else onStoreCallInformation(callInformation, callStatus);
                            }

                            this.outboundCallTable.Remove(callId);
                        }
                        else LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, "Outbound Call ended - Notification ignored because callId='" + callId + "' is unknown.");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Log(Environment.SpecialFolder.ApplicationData, this.loggerFileName, string.Format("An error occurred processing call finalization: {0}", ErrorHelper.GetErrorDescription(ex)));
                }
            }
        }
        /// <summary>
        /// Hooks for subclasses: each three-argument overload forwards to its two-argument form, so
        /// overriding either works. The default lookup returns null, and the default store does
        /// nothing.
        /// </summary>
        protected virtual ContactInfo onShowContact(string contactNumber, bool createIfNotFound, CallStatus callStatus)
        {
            return onShowContact(contactNumber, createIfNotFound);
        }
        protected virtual ContactInfo onShowContact(string contactNumber, bool createIfNotFound)
        {
            return null;
        }
        protected virtual void onStoreCallInformation(CallInformation callInformation, CallStatus callStatus)
        {
            onStoreCallInformation(callInformation);
        }
        protected virtual void onStoreCallInformation(CallInformation callInformation)
        {
        }
        #endregion
        #region Private Fields

        private string loggerFileName;
        private IMyPhoneCallHandler callHandler;
        private IExtensionInfo extensionInfo;
        /// <summary>
        /// Guards both call tables and the pending descriptor inside the arrival, connected and
        /// ended handlers.
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// Call id of the last ringing or dialing event whose other party was our extension; later
        /// events carrying this id are treated as outbound.
        /// </summary>
        private string lastOutboundRealTimeCallId = string.Empty;
        private Dictionary<string, CallDescriptor> outboundCallTable = new Dictionary<string, CallDescriptor>();
        private Dictionary<string, CallDescriptor> inboundCallTable = new Dictionary<string, CallDescriptor>();
        private System.Threading.Timer outboundCallFailureTimer = null;
        /// <summary>
        /// Set by MakeCall and cleared when claimed by a call event, when dialing throws, or when
        /// the failure timer fires.
        /// </summary>
        private CallDescriptor pendingOutboundCallDescriptor = null;
        #endregion
    }
    /// <summary>
    /// Pairs a call's information with a leg counter that starts at 1 for the first notification.
    /// </summary>
    public class CallDescriptor
    {
        public CallDescriptor(CallInformation callInformation)
        {
            this.callInformation = callInformation;
        }
        public CallInformation CallInformation { get { return this.callInformation; } }
        public void IncrementLegCount() { this.legCount++; }
        /// <summary>
        /// Returns true when the count reaches zero; after one IncrementLegCount, the second
        /// decrement is the one that returns true.
        /// </summary>
        public bool DecrementLegCount() { return --this.legCount == 0; }

        private CallInformation callInformation;
        private int legCount = 1;
    }
}
