/*
 * Connects the phone handler to TspComm. The handler's call and status events are forwarded to the
 * pipe side, and make-call and drop-call requests from the pipe are passed back to the handler.
 */
using MyPhonePlugins;
 

namespace _melvoVio
{
	class TapiLine
	{
		private readonly TspComm _tsp;
		private readonly IMyPhoneCallHandler _handler;

		internal TapiLine(IMyPhoneCallHandler handler)
		{
			this._handler = handler;
			this._handler.OnCallStatusChanged += new CallInfoHandler(_handler_OnCallStatusChanged);
			this._handler.OnMyPhoneStatusChanged += new MyPhoneStatusHandler(_handler_OnMyPhoneStatusChanged);
			this._tsp = new TspComm(this.TSPMakeCallRequestHandler, this.TSPDropCallRequestHandler);
		}

		CallStatus TSPMakeCallRequestHandler(string number, uint ccode)
		{
			// Only the number reaches MakeCall; ccode is not passed on.
			return _handler.MakeCall(number);
		}

		void TSPDropCallRequestHandler(string callId)
		{
			_handler.DropCall(callId);
		}

		void _handler_OnMyPhoneStatusChanged(object sender, MyPhoneStatus status)
		{
			// Every status except NoConnection refreshes the extension details, which in
			// multi-line mode can also switch the pipe. If the handler is not an IExtensionInfo,
			// the info stays empty.
			if (status != MyPhoneStatus.NoConnection)
			{
				_tsp.UpdatePhoneInfo(new PhoneInfo(_handler as IExtensionInfo));
			}
		}

		void _handler_OnCallStatusChanged(object sender, CallStatus callInfo)
		{
			_tsp.CallStatusChanged(this, callInfo);
		}
		internal void Close()
		{
			_tsp.Shutdown();
		}
	}
}
