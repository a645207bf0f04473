/*
 * Keeps a named-pipe client connected to a local server and exchanges length-prefixed UTF-16 text
 * frames with it. Start builds the pipe and runs Loop on a long-running task. Loop reconnects,
 * raises Connected and Disconnected on each transition, and starts each frame read. RecvLength and
 * RecvData finish the read on callback threads, turn the payload into a PipeMessage for
 * MessageReceived, and wake Loop through _wait. SendMessage writes under _sync and refuses to send
 * while disconnected.
 */
using System;
using System.IO.Pipes;
using System.Text;

using System.Threading;
using System.Threading.Tasks;

namespace _melvoVio
{
	public delegate void PipeClientEvent(PipeClient pipe);
	public delegate void PipeClientMessage(PipeClient pipe, PipeMessage message);

	public class PipeClient
	{
		public string Name { get; set; }
		public event PipeClientEvent Connected;
		public event PipeClientMessage MessageReceived;
		public event PipeClientEvent Disconnected;

		private NamedPipeClientStream _stream;
		private bool _exit;
		private bool _connected;

		private enum RcvState
		{
			Idle,
			WaitingLength,
			WaitingData
		}

		private RcvState _recv_state;
		private readonly object _sync = new object();
		private readonly EventWaitHandle _wait = new EventWaitHandle(false, EventResetMode.AutoReset);

		public PipeClient(string name)
		{
			this.Name = name;

			// Empty handlers keep the events from being null when raised, so nothing has to
			// subscribe before Start.
			Connected += x => { };
			MessageReceived += (x, y) => { };
			Disconnected += x => { };
		}

		public void Start()
		{
			lock (_sync)
			{
				CreatePipe();
				Task.Factory.StartNew(Loop,
					 CancellationToken.None,
					 TaskCreationOptions.LongRunning,
					 TaskScheduler.Default);
			}
		}

		private void CreatePipe()
		{
			// With a name the pipe becomes "BRIVOLIA_tsp_server_<name>", so one server pipe can
			// exist per extension.
			string p = "BRIVOLIA_tsp_server";
			if (this.Name != null) { p += "_" + this.Name; }
			this._stream = new NamedPipeClientStream(".",
					p,
					PipeDirection.InOut,
					PipeOptions.Asynchronous);
		}

		public bool SendMessage(PipeMessage message)
		{
			lock (_sync)
			{
				if (!_connected) { return false; }
				try
				{
					string str = message.ToString();
					byte[] arr = Encoding.Unicode.GetBytes(str);
					// A frame is two length bytes, low byte first, then the UTF-16 payload. For
					// example, "cmd=X" is 5 chars and 10 bytes, so buff is 12 bytes and starts
					// with 10, 0.
					int sz = 2 + arr.Length;
					byte[] buff = new byte[sz];
					buff[0] = (byte)(arr.Length & 0xFF);
					buff[1] = (byte)(arr.Length / 256);

					arr.CopyTo(buff, 2);
					_stream.BeginWrite(buff, 0, sz, this.SendFinished, _stream);
				}
				catch
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Ends the write on the stream that began it; a broken pipe is left to the loop, which
		/// sees the stream disconnected.
		/// </summary>
		void SendFinished(IAsyncResult asyncResult)
		{
			try
			{
				((NamedPipeClientStream)asyncResult.AsyncState).EndWrite(asyncResult);
			}
			catch
			{
			}
		}

		void OnConnected()
		{
			lock (_sync)
			{
				// Connected is raised inside _sync, which is reentrant, so a handler on this
				// thread may still call SendMessage.
				_connected = true;
				Connected(this);
			}
		}
		void OnDisconnected()
		{
			lock (_sync)
			{
				_connected = false;
				Disconnected(this);
			}
		}
		void OnMessageReceived(string instr)
		{
			PipeMessage msg = new PipeMessage(instr);
			MessageReceived(this, msg);
		}

		void Loop()
		{
			bool was_connected = false;
			while (!_exit)
			{
				// On a lost connection a fresh stream is built and the receive state is reset
				// before Disconnected is raised, so the connect below works on the new stream.
				if (was_connected && !_stream.IsConnected)
				{
					was_connected = false;
					this.CreatePipe();
					_recv_state = RcvState.Idle;
					this.OnDisconnected();
				}

				if (!_stream.IsConnected)
				{
					// Connect waits at most 100 ms. A failure is swallowed and retried after the
					// 2-second sleep below.
					try { _stream.Connect(100); } catch { }
				}

				if (!_stream.IsConnected)
				{
					Thread.Sleep(2000);
				}
				else
				{
					if (!was_connected)
					{
						was_connected = true;
						this.OnConnected();
					}

					// Only one read is outstanding at a time: the callbacks move the state forward
					// and set it back to Idle when a frame is done or the stream is reset.
					if (_recv_state == RcvState.Idle)
					{
						_recv_state = RcvState.WaitingLength;
						try
						{
							byte[] data = new byte[2];
							_stream.BeginRead(data, 0, data.Length, this.RecvLength, data);
						}
						catch
						{
							_stream.Close();
							_recv_state = RcvState.Idle;
							continue;
						}
					}
					// Waits up to 200 ms, or less when RecvData, Reset or Shutdown sets _wait,
					// then checks the connection again.
					_wait.WaitOne(200);
				}
			}
			_stream.Close();
		}
		void RecvLength(IAsyncResult asyncResult)
		{
			byte[] len_bytes = (byte[])asyncResult.AsyncState;
			if (!EndReadAll(asyncResult, len_bytes))
			{
				Reset();
			}
			else
			{
				try
				{
					// The length is little-endian, so bytes 10, 1 give 10 + 256 = 266 payload
					// bytes.
					int length = len_bytes[0] + len_bytes[1] * 256;
					byte[] data = new byte[length];
					this._recv_state = RcvState.WaitingData;
					_stream.BeginRead(data, 0, data.Length, this.RecvData, data);
				}
				catch (Exception)
				{
					Reset();
				}
			}
		}
		void RecvData(IAsyncResult asyncResult)
		{
			byte[] data = (byte[])asyncResult.AsyncState;
			if (!EndReadAll(asyncResult, data))
			{
				Reset();
			}
			else
			{
				// The payload is decoded and handed to MessageReceived on this callback thread
				// before Loop may start the next read.
				string strData = Encoding.Unicode.GetString(data);
				this.OnMessageReceived(strData);
				this._recv_state = RcvState.Idle;
				_wait.Set();
			}
		}
		/// <summary>
		/// Ends the read and reads on until the buffer is full, as a pipe may hand a frame over in
		/// pieces; false at end of stream or when the stream has failed or closed.
		/// </summary>
		bool EndReadAll(IAsyncResult asyncResult, byte[] buffer)
		{
			try
			{
				int have = _stream.EndRead(asyncResult);
				while (have > 0 && have < buffer.Length)
				{
					int n = _stream.Read(buffer, have, buffer.Length - have);
					if (n == 0) { return false; }
					have += n;
				}
				return have == buffer.Length;
			}
			catch
			{
				return false;
			}
		}
		void Reset()
		{
			// Closing makes IsConnected false, so the next Loop pass treats this as a disconnect
			// and builds a new pipe.
			_stream.Close();
			_recv_state = RcvState.Idle;
			_wait.Set();
		}
		internal void Shutdown()
		{
			// Loop sees _exit once its wait ends and closes the stream itself.
			_exit = true;
			_wait.Set();
		}
	}
}
