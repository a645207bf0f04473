/*
 * Owns the pipe connection for this plugin and keeps a map from phone call IDs to TspCall handles.
 * Server commands arriving through PipeClient are answered or forwarded to the make-call and
 * drop-call delegates, and call status changes go back to the server as commands. Work that
 * touches the call map runs on the default scheduler under lock(this), so those steps run one at a
 * time. No connection exists until UpdatePhoneInfo first calls Start.
 */
using MyPhonePlugins;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace _melvoVio
{
	class TspComm
	{
		private PipeClient _conn;
		private ConcurrentDictionary<string, TspCall> _calls = new ConcurrentDictionary<string, TspCall>();
		private PhoneInfo _phone_info = new PhoneInfo(null);
		private readonly TaskScheduler _exclusiveScheduler;
		private readonly Func<string, uint, CallStatus> _makeCallReq;
		private readonly Action<string> _dropCallReq;
		private bool multiline = false;

		internal TspComm(Func<string, uint, CallStatus> makeCallReq, Action<string> dropCallReq)
		{
			this._makeCallReq = makeCallReq;
			this._dropCallReq = dropCallReq;

			this._exclusiveScheduler = TaskScheduler.Default;

			string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			// A marker file under the common application data folder turns on multi-line mode, in
			// which the pipe name carries the extension number.
			this.multiline = File.Exists(commonAppDataPath + @"\3CXMultiLineTapi\3CXTAPI.ini");
		}

		internal void UpdatePhoneInfo(PhoneInfo pi)
		{
			this._phone_info = pi;
			Start(multiline ? pi.Number : null);
		}

		private void conn_OnMessageReceived(PipeClient pipe, PipeMessage msg)
		{
			if (msg["cmd"] == "SRVHELLO")
			{
				// The reply reuses the incoming message, so every field the server sent goes back
				// along with __answ# and reply.
				msg["__answ#"] = "1";
				msg["reply"] = "CLIHELLO";
				pipe.SendMessage(msg);
				return;
			}
			else if (msg["cmd"] == "MAKE-CALL")
			{
				this.BeginInvokeExclusive(() =>
				{
					msg["__answ#"] = "1";
					try
					{
						string number = msg["number"];
						CallStatus cs = _makeCallReq.Invoke(number, 0);
						msg["status"] = "OK";
						// The map is keyed by the phone's call ID, while the TspCall keeps the
						// server's callid, which DROP-CALL later searches for.
						_calls[cs.CallID] = new TspCall(msg);
					}
					catch
					{
						msg["status"] = "Error";
					}
					pipe.SendMessage(msg);
				});
				return;
			}
			else if (msg["cmd"] == "DROP-CALL")
			{
				string hcall = msg["callid"];
				try
				{
					// First throws when no call has that handle, and the empty catch then drops
					// the request.
					KeyValuePair<string, TspCall> p = _calls.First(kvp => kvp.Value.CallHandle == hcall);
					_dropCallReq.Invoke(p.Key);
				}
				catch (Exception)
				{
				}
			}
		}

		internal void CallStatusChanged(TapiLine line, CallStatus callInfo)
		{
			this.BeginInvokeExclusive(() =>
			{
				TspCall c = null;
				this._calls.TryGetValue(callInfo.CallID, out c);
				if (c == null)
				{
					c = new TspCall(callInfo);
					// An unknown call that is already Ended is reported once but never stored.
					if (callInfo.State != CallState.Ended)
					{
						_calls[callInfo.CallID] = c;
					}
				}
				if (c != null)
				{
					c.NotifyStatusChanged(callInfo, this, this._phone_info);
					if (callInfo.State == CallState.Ended)
					{
						_calls.TryRemove(callInfo.CallID, out c);
					}
				}
			});
		}

		private void BeginInvokeExclusive(Action action)
		{
			Task.Factory.StartNew(() =>
			{
				lock (this)
				{
					action.Invoke();
				}
			},
			CancellationToken.None,
			TaskCreationOptions.None,
			this._exclusiveScheduler);
		}

		private void Start(string name)
		{
			if (_conn != null)
			{
				// With the same pipe name the running connection is kept, so repeated status
				// updates do not reconnect.
				if (_conn.Name == name) { return; }
				_conn.Shutdown();
				_conn = null;
			}
			_conn = new PipeClient(name);
			_conn.MessageReceived += conn_OnMessageReceived;
			_conn.Start();
		}
		internal void Shutdown()
		{
			if (_conn != null)
			{
				_conn.Shutdown();
			}
		}
		int _cmd_id = 0;
		internal PipeMessage CreateCommand()
		{
			// Ids count up from 1, so the first command carries __reqId=1.
			return new PipeMessage("__reqId=" + (++this._cmd_id).ToString());
		}
		internal bool SendCommand(PipeMessage msg)
		{
			return _conn != null && _conn.SendMessage(msg);
		}
	}
}
