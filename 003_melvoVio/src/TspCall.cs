/*
 * Tracks one call's pipe-side handle and turns each CallStatus change into a command for the
 * server. The originator and called fields come from either the other party or the local
 * extension, depending on the call's direction.
 */
using MyPhonePlugins;


namespace _melvoVio
{
	class TspCall
	{
		private readonly string _hcall;
		private static uint _last_call_id = 0;
		public TspCall(PipeMessage msg)
		{
			// Calls started by the server keep the callid it sent with MAKE-CALL.
			this._hcall = msg["callid"];
		}
		public TspCall(CallStatus cs)
		{
			// Calls first seen locally get odd handles from a counter shared by all instances: 3,
			// 5, 7 and so on.
			this._hcall = ((_last_call_id += 1) * 2 + 1).ToString();
		}
		public string CallHandle
		{
			get { return _hcall; }
		}

		internal void NotifyStatusChanged(CallStatus csi, TspComm comm, PhoneInfo pi)
		{
			PipeMessage msg = comm.CreateCommand();
			// States without their own case are sent as CALL-INFO.
			switch (csi.State)
			{
				case CallState.Dialing: msg["cmd"] = "RINGBACK"; break;
				case CallState.Ringing: msg["cmd"] = "RINGING"; break;
				case CallState.Connected: msg["cmd"] = "CONNECTED"; break;
				case CallState.Ended: msg["cmd"] = "DISCONNECTED"; break;
				case CallState.Undefined: msg["cmd"] = "REJECTED"; break;
				default: msg["cmd"] = "CALL-INFO"; break;
			}
			msg["callid"] = this._hcall;
			// For an incoming call the other party is the originator and this extension is the
			// called side; outgoing calls reverse this. Empty values are left out.
			if (csi.Incoming)
			{
				if (!string.IsNullOrEmpty(csi.OtherPartyNumber))
				{
					msg["originator"] = csi.OtherPartyNumber;
				}
				if (!string.IsNullOrEmpty(csi.OtherPartyName))
				{
					msg["originator_name"] = csi.OtherPartyName;
				}
				if (!string.IsNullOrEmpty(pi.Number))
				{
					msg["called_number"] = pi.Number;
				}
				if (!string.IsNullOrEmpty(pi.FirstLastName))
				{
					msg["called_name"] = pi.FirstLastName;
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(pi.Number))
				{
					msg["originator"] = pi.Number;
				}
				if (!string.IsNullOrEmpty(pi.FirstLastName))
				{
					msg["originator_name"] = pi.FirstLastName;
				}
				if (!string.IsNullOrEmpty(csi.OtherPartyNumber))
				{
					msg["called_number"] = csi.OtherPartyNumber;
				}
				if (!string.IsNullOrEmpty(csi.OtherPartyName))
				{
					msg["called_name"] = csi.OtherPartyName;
				}
			}
			comm.SendCommand(msg);
		}
	}
}
