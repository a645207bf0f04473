/*
 * Drives the plug-in through TapiPluginLoader.Init with a FakeCallHandler and talks to it over the
 * pipe with TspServer. Connect starts the server, initializes the plug-in, reports the phone as
 * connected and waits for the hello exchange. Next reads server messages until one has the wanted
 * cmd and drops every other message it reads on the way. NextRequest waits for the handler's next
 * logged request. The last test serves the pipe with a raw NamedPipeServerStream to check how
 * frames are read, then lets the plug-in reconnect to a TspServer.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using MyPhonePlugins;
using TapiServer;
using PluginTestHelpers;
using Xunit;
using _melvoVio;

namespace melvoVio.Tests
{
	/// <summary>
	/// The plug-in as the program loads it (its [CRMPluginInitializer] with a call handler), against
	/// the TAPI-side pipe server stand-in. All tests share the one pipe name, so they stay in this
	/// class and run one after another.
	/// </summary>
	public class TapiPluginTests : IDisposable
	{
		/// <summary>
		/// Milliseconds. It is the overall deadline in Next, the wait for each Receive, and the
		/// wait for handler requests and pipe I/O.
		/// </summary>
		const int Timeout = 5000;
		readonly FakeCallHandler _handler = new FakeCallHandler { Number = "101", FirstName = "Ann", LastName = "Lee" };
		TspServer _server;

		public void Dispose()
		{
			TapiPluginLoader.Init(null);
			// _server is still null when a test fails before creating one.
			if (_server != null) { _server.Dispose(); }
		}

		void Connect()
		{
			_server = new TspServer(null);
			_server.Start();
			TapiPluginLoader.Init(_handler);
			// Fired after Init so that the plug-in has already subscribed and Fire does not hit a
			// null event.
			_handler.Fire(MyPhoneStatus.Connected);
			// The plug-in's answer keeps cmd SRVHELLO and carries reply=CLIHELLO.
			Assert.Equal("CLIHELLO", Next("SRVHELLO")["reply"]);
		}

		Dictionary<string, string> Next(string cmd)
		{
			DateTime end = DateTime.Now.AddMilliseconds(Timeout);
			while (DateTime.Now < end)
			{
				Dictionary<string, string> msg = _server.Receive(Timeout);
				// A null result is a Receive that timed out. Messages with another cmd are
				// discarded, so a later Next cannot see them.
				if (msg != null && msg.ContainsKey("cmd") && msg["cmd"] == cmd) { return msg; }
			}
			throw new TimeoutException("no " + cmd + " from the plug-in");
		}

		string NextRequest()
		{
			string r;
			// TryTake returns false after Timeout milliseconds with nothing queued, which fails
			// the test with the message given.
			Assert.True(_handler.Requests.TryTake(out r, Timeout), "no request reached the handler");
			return r;
		}

		[Fact]
		public void ServerHello_IsAnsweredWithClientHello()
		{
			Connect();
			Assert.True(_server.HelloDone);
		}

		[Fact]
		public void MakeCall_FromTsp_DialsThroughHandler_RelaysItsStates_AndDrops()
		{
			Connect();
			// The handle h comes from the server. The plug-in dials through the handler, whose
			// default delegate returns CallID "c-200".
			string h = _server.MakeCall("200");
			Assert.Equal("make 200", NextRequest());
			Dictionary<string, string> answer = Next("MAKE-CALL");
			Assert.Equal("OK", answer["status"]);
			Assert.Equal("1", answer["__answ#"]);
			Assert.Equal(h, answer["callid"]);

			// The same CallID as the dialed call, so the plug-in reports it under handle h. For
			// this outgoing call the originator is the extension's own number, and the name is
			// first and last name joined by a space.
			_handler.Fire(new Call { CallID = "c-200", State = CallState.Connected, OtherPartyNumber = "200" });
			Dictionary<string, string> connected = Next("CONNECTED");
			Assert.Equal(h, connected["callid"]);
			Assert.Equal("101", connected["originator"]);
			Assert.Equal("Ann Lee", connected["originator_name"]);
			Assert.Equal("200", connected["called_number"]);

			// The plug-in maps h back to "c-200" before calling DropCall.
			_server.DropCall(h);
			Assert.Equal("drop c-200", NextRequest());
			_handler.Fire(new Call { CallID = "c-200", State = CallState.Finished, OtherPartyNumber = "200" });
			Assert.Equal(h, Next("DISCONNECTED")["callid"]);
		}

		[Fact]
		public void MakeCall_HandlerFails_AnswersError()
		{
			Connect();
			// The plug-in still calls MakeCall, which logs "make 300", but the delegate throws and
			// the answer's status is Error.
			_handler.OnMakeCall = n => { throw new InvalidOperationException("Cannot proceed while disconnected"); };
			_server.MakeCall("300");
			Assert.Equal("Error", Next("MAKE-CALL")["status"]);
		}

		[Fact]
		public void IncomingCall_IsRelayedAsRingingConnectedDisconnected_UnderOneHandle()
		{
			Connect();
			// For an incoming call the other party is the originator and the extension itself is
			// the called side.
			Call call = new Call { CallID = "in-1", Incoming = true, State = CallState.Ringing, OtherPartyNumber = "555", OtherPartyName = "Bob" };
			_handler.Fire(call);
			Dictionary<string, string> ringing = Next("RINGING");
			string h = ringing["callid"];
			Assert.Equal("555", ringing["originator"]);
			Assert.Equal("Bob", ringing["originator_name"]);
			Assert.Equal("101", ringing["called_number"]);
			Assert.Equal("Ann Lee", ringing["called_name"]);

			// Talking is relayed as CONNECTED and Disconnected as DISCONNECTED, both under the
			// handle given at ringing.
			call.State = CallState.Talking;
			_handler.Fire(call);
			Assert.Equal(h, Next("CONNECTED")["callid"]);
			call.State = CallState.Disconnected;
			_handler.Fire(call);
			Assert.Equal(h, Next("DISCONNECTED")["callid"]);

			// the ended call was forgotten: the same CallID ringing again is a new TSP call
			call.State = CallState.Ringing;
			_handler.Fire(call);
			Assert.NotEqual(h, Next("RINGING")["callid"]);
		}

		[Fact]
		public void FrameInPieces_IsReadWhole_AndEndOfStream_MakesThePluginReconnect()
		{
			// The body is 20 UTF-16 characters, which is 40 bytes. Byte 0 of the 2-byte header
			// holds 40 and byte 1 stays zero, so the frame is 42 bytes; the byte cast only holds
			// lengths up to 255.
			byte[] body = Encoding.Unicode.GetBytes("x=1,x=2,cmd=SRVHELLO");
			byte[] frame = new byte[2 + body.Length];
			frame[0] = (byte)body.Length;
			body.CopyTo(frame, 2);
			// One instance, byte mode, on the pipe name the plug-in connects to, so the plug-in
			// reaches this raw server instead of a TspServer.
			using (NamedPipeServerStream raw = new NamedPipeServerStream("BRIVOLIA_tsp_server", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
			{
				TapiPluginLoader.Init(_handler);
				_handler.Fire(MyPhoneStatus.Connected);
				Assert.True(raw.WaitForConnectionAsync().Wait(Timeout), "the plug-in did not connect");
				// Pieces of 1, 7 and 34 bytes: half the header, then the rest of the header with
				// six body bytes, then the remaining body. The 100 ms pauses make each piece
				// arrive as a separate read.
				foreach (int[] piece in new[] { new[] { 0, 1 }, new[] { 1, 7 }, new[] { 8, frame.Length - 8 } })
				{
					raw.Write(frame, piece[0], piece[1]);
					raw.Flush();
					Thread.Sleep(100);
				}
				byte[] reply = new byte[512];
				var read = raw.ReadAsync(reply, 0, reply.Length);
				Assert.True(read.Wait(Timeout), "no answer to the hello sent in pieces");
				// The reply's first two bytes are its length header and are skipped before
				// decoding.
				string text = Encoding.Unicode.GetString(reply, 2, read.Result - 2);
				Assert.Contains("reply=CLIHELLO", text);
				// Of the two x entries, the reply is expected to contain the later value, x=2.
				Assert.Contains("x=2", text);
			}

			// the raw server is gone: the plug-in sees the end of the stream and finds the next one
			_server = new TspServer(null);
			_server.Start();
			Assert.Equal("CLIHELLO", Next("SRVHELLO")["reply"]);
		}
	}
}
