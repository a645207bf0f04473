/*
 * Helpers for blind and attended transfer of an active call. For a blind transfer,
 * GuessLocalConnection picks one of the call's connections from the call state and the
 * connections' capability masks. MakeBlindTransfer then sends a divert request for a dialing or
 * ringing call, or a transfer request for a connected call, over App.Channel and logs any refusal.
 * For an attended transfer, FindAttendedTransferConnection looks in DialPadOperationsVM's
 * connection list for a connected connection of the current user that is not a barge-in and whose
 * slot has no attended transfer target yet. MakeAttendedTransfer hands that connection to Biz as a
 * call action. The IsXAllowed methods run the same checks so the UI can offer each action.
 */
using _soldeLin.Model;
namespace _soldeLin.MyPhoneClient.ActiveCalls
{
    using System.Collections.Generic;
    using System.Linq;
    using MyPhone.Notifications;
    using MyPhoneClientChannelNet.Interfaces;

    using ViewModel;
    using ViewModel.ActiveCalls;

    static internal class ActiveCallFuncs
    {
        /// <summary>
        /// Sends a divert request for the given connection synchronously; only an acknowledgement
        /// with Success false is logged, and any other reply or a null reply is ignored, so callers
        /// get no result.
        /// </summary>
        static void MakeDivert(LocalConnection locaConnection, string destination)
        {
            var divertReq = new RequestDivertCall
            {
                IsLocal = false,
                LocalConnectionId = locaConnection.Id,
                Destination = destination,
                vmail = false
            };

            var responce = App.Channel.Request(divertReq) as ResponseAcknowledge;
            if (responce != null)
            {
                if (responce.Success == false)
                {
                    Log.Error(responce.Message);
                }
            }
        }

        /// <summary>
        /// Transfer counterpart of MakeDivert, used for connected calls; replies are handled the
        /// same way.
        /// </summary>
        static void MakeTransfer(LocalConnection locaConnection, string destination)
        {
            var transferReq = new RequestTransferCall
            {
                IsLocal = false,
                LocalConnectionId = locaConnection.Id,
                Destination = destination
            };

            var responce = App.Channel.Request(transferReq) as ResponseAcknowledge;
            if (responce != null)
            {
                if (responce.Success == false)
                {
                    Log.Error(responce.Message);
                }
            }
        }

        /// <summary>
        /// Returns null when there are no connections, when a dialing or ringing call has no
        /// transfer-capable connection, or when several connections exist and the state is none of
        /// the three handled ones.
        /// </summary>
        static LocalConnection GuessLocalConnection(IActiveCallInfo callInfo)
        {
            // From the connections list, find the one most likely to be used, based on its state
            LocalConnection selectedLC = null;

            // A single connection is returned whatever its state or capabilities, so the caller's
            // state switch decides whether anything is sent.
            if (callInfo.Connections.Count == 1)
            {
                // There's only one LC, so that's it
                selectedLC = callInfo.Connections[0];
            }
            else if (callInfo.Connections.Count > 1)
            {
                // Initiating or Ringing
                if (callInfo.RawState == LocalConnectionState.Dialing || 
                    callInfo.RawState == LocalConnectionState.Ringing)
                {
                    // All transfer-capable connections are gathered, but only the first, in
                    // Connections order, is used.
                    List<LocalConnection> lcs = new List<LocalConnection>();
                    foreach (LocalConnection li in callInfo.Connections)
                    {
                        if (li != null)
                        {
                            // When ringing the first connection that may be transferred
                            // (009's CC_Transfer) is chosen.
                            int callCapabilities = LocalConnectionUtils.UpdateConnectionCapabilities(li);
                            // A zero mask means no capabilities at all, so the bit test is
                            // skipped.
                            if (0 != callCapabilities)
                            {
                                // transfer capability
                                if ((int)ConnectionCapabilities.CC_Transfer == (callCapabilities & (int)ConnectionCapabilities.CC_Transfer))
                                {
                                    // Reached only when the CC_Transfer bit is set, that is when
                                    // mask AND flag equals the flag.
                                    lcs.Add(li);
                                }
                            }
                        }
                    }
                    if (lcs.Count > 0)
                    {
                        selectedLC = lcs[0];
                    }
                }
                // Talking
                else if (callInfo.RawState == LocalConnectionState.Connected)
                {
                    // For the user's own call, the connection whose owner is the current extension
                    // is chosen; FirstOrDefault yields null when none matches, and no request is
                    // sent.
                    if (callInfo.IsMyCall)
                    {
                        selectedLC = callInfo.Connections.Where(x => x.OwnerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber).FirstOrDefault();
                    }
                    else
                    {
                        // In the remote call case, use the second one which is the remote callee
                        selectedLC = callInfo.Connections[1];
                    }
                }
            }
            return selectedLC;
        }

        /// <summary>
        /// A null connection or a state other than Dialing, Ringing or Connected sends nothing and
        /// reports nothing to the caller.
        /// </summary>
        public static void MakeBlindTransfer(IActiveCallInfo callInfo, string destination)
        {
            // From the connections list, find the one most likely to be used, based on its state
            LocalConnection locaConnection = GuessLocalConnection(callInfo);

            // Divert or Transfer the call
            if (locaConnection != null)
            {
                // Ringing or dialing calls are diverted because they are not answered yet;
                // connected calls are transferred.
                switch (callInfo.RawState)
                {
                    case LocalConnectionState.Dialing:
                    case LocalConnectionState.Ringing:

                        MakeDivert(locaConnection, destination);
                        break;

                    case LocalConnectionState.Connected:

                        MakeTransfer(locaConnection, destination);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks capability bits only and ignores RawState; MakeBlindTransfer makes the
        /// state-based choice later. Null call info or a null connection list gives false, and null
        /// entries in the list are skipped.
        /// </summary>
        public static bool IsBlindTransferAllowed(IActiveCallInfo callInfo)
        {
            if (callInfo == null) { return false; }
            if (callInfo.Connections == null) { return false; }

            // Blind transfer is offered if any connection has divert or transfer (009's CC_Divert, CC_Transfer).
            foreach (LocalConnection ci in callInfo.Connections.Where(x => x != null))
            {
                // The first connection with either the divert or the transfer bit set ends the
                // scan with true.
                int callCapabilities = LocalConnectionUtils.UpdateConnectionCapabilities(ci);
                if (callCapabilities != 0)
                {
                    // divert capability
                    if ((int)ConnectionCapabilities.CC_Divert == (callCapabilities & (int)ConnectionCapabilities.CC_Divert))
                    {
                        return true;
                    }

                    // transfer capability
                    if ((int)ConnectionCapabilities.CC_Transfer == (callCapabilities & (int)ConnectionCapabilities.CC_Transfer))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        
		/// <summary>
		/// Returns the first match in MyPhoneLocalConnections order, or null.
		/// </summary>
		public static MyPhoneLocalConnection FindAttendedTransferConnection(IActiveCallInfo callInfo)
        {
           
            // Pairs the stored connections with the call's connections by Id; the Connected test
            // reads the stored connection's State, not the call info.
            var callsUnderMe = DialPadOperationsVM.Instance.MyConnections.MyPhoneLocalConnections.Where(x => callInfo.Connections.Any(y => x.ID == y.Id && x.State == LocalConnectionState.Connected));
            foreach (var call in callsUnderMe)
            {
                if (IsMyConnection(call))
                {
                    if (IsBargeIn(call))
                    {
                        // eavesdropping or barge in
                        continue;
                    }

                
                    // The connection must own a slot, and that slot must not already have an
                    // attended transfer target; either INVALID_INDEX result rules it out.
                    int slotIndex = Biz.Instance.GetSlot(call);
                    if (slotIndex != Biz.INVALID_INDEX && Biz.Instance.GetAttendedTransferToSlot(slotIndex) == Biz.INVALID_INDEX)
                    {
                        return call;
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// True when the current extension is the owner or the other party; both sides must be of
		/// type Extension, and the other party is matched by caller ID.
		/// </summary>
		static bool IsMyConnection(MyPhoneLocalConnection myConnection)
		{
			var me = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;

			return
				(myConnection.OwnerDNType == DnType.Extension && myConnection.OwnerDN == me) ||
				(myConnection.OtherPartyDNType == DnType.Extension && myConnection.OtherPartyCallerID == me);
		}

		/// <summary>
		/// A barge-in leg is recognised by a Service party whose display name is exactly "Barge
		/// In", compared case-sensitively.
		/// </summary>
		static bool IsBargeIn(MyPhoneLocalConnection myConnection)
		{
			return myConnection.OtherPartyDNType == DnType.Service && myConnection.OtherPartyDisplayName == "Barge In";
		}

		public static bool IsAttendedTransferAllowed(IActiveCallInfo callInfo)
		{
			// When profiles use CTI and the phone model lacks CTI support, attended transfer is
			// refused before any connection is searched.
			if (Biz.Instance.IsProfilesUsingCTI && !Biz.Instance.IsPhoneModelSupportsCTI) return false;

			var myConnectiion = FindAttendedTransferConnection(callInfo);
			if (myConnectiion == null)
				return false;

			return true;
		}

		/// <summary>
		/// Nothing happens when no connection is found. Otherwise the main window is activated, and
		/// Biz receives the connection's call id string, the AttendedTransfer action and the
		/// destination.
		/// </summary>
		public static void MakeAttendedTransfer(IActiveCallInfo activeCallInfo, string destination)
		{
			var myConnection = FindAttendedTransferConnection(activeCallInfo);
			if (myConnection != null)
			{

				App.ActivateMainWindow();
				Biz.Instance.OnMyCallAction(new Helpers.MyCallActionEventArgs(myConnection.CallIdStr, Helpers.MyCallActionType.AttendedTransfer, destination));
			}
		}
    }
}
