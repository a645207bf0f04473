namespace _obdeLix
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Http;
	using System.Net.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Xml;
	
	using System.Net;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;

	public class Provisioning
	{
		public static async Task<Profile> DownloadProfile(ProfileInfo pinf) 
		{
			// A failed or empty download yields an empty string, which ParseProfileXml turns into
			// null, so callers see failure only as a null Profile.
			return ParseProfileXml(await DownloadFromURL(pinf.ProfileURL).ConfigureAwait(false));
		}
		
		public static async Task<string> DownloadFromURL(string url)
		{
			if (string.IsNullOrEmpty(url)) 
			{
				return string.Empty;
			}

			// Any exception, such as a bad URI, a network error or a non-success status, is
			// swallowed and reported as an empty string.
			try 
			{
				using (HttpClient client = new HttpClient())
				{
					return await client.GetStringAsync(url).ConfigureAwait(false);
				}
			}
			catch(System.Exception) 
			{
				return string.Empty;
			}
		}

		public static Profile ParseProfileXml(string prof)
		{
			Profile result = new Profile();

			// Malformed XML or a document without a tconfig root (rootNode is then null) throws
			// inside the try and returns null.
			try
			{
				if (string.IsNullOrEmpty(prof)) 
				{
					return null;
				}

				XmlDocument xDoc = new XmlDocument();
				xDoc.LoadXml(prof);
				XmlNode rootNode = xDoc.SelectSingleNode("/tconfig");
				// Three STUN slots collect addresses and ports separately, because the elements
				// may come in any order; they are joined only after the whole loop.
				string[] addr = { "", "", ""};
				ushort?[] port = { 0, 0, 0};

				foreach (XmlNode cn in rootNode.ChildNodes)
				{
					// Empty elements are skipped, so they never overwrite a value set earlier;
					// unknown element names fall through the switch, and a repeated element keeps
					// its last non-empty value.
					if (cn.InnerText == null || cn.InnerText.Length == 0) continue;
					switch(cn.Name)
					{
						case "EXTGUID": result.ID = cn.InnerText; break;
						case "Extension": result.Extension = cn.InnerText; break;
						case "AccountName": result.AccountName = cn.InnerText; break;
						case "outboundCID": result.OutboundCallerID = cn.InnerText; break;
						case "AuthID": result.AuthID = cn.InnerText; break;
						case "AuthPass": result.AuthPassword = cn.InnerText; break;
						case "VMAILPIN": result.VMailPin = cn.InnerText; break;
						case "PBXLocalAddr": result.PBXLocalAddr = cn.InnerText; break;
						case "PBXPublicAddr": result.PBXRemoteAddr = cn.InnerText; break;
						case "PBXSipPort": GetPort(cn.InnerText, ref result.PBXSipPort); break;
						case "UseStun": GetBool(cn.InnerText, ref result.UseSTUN); break;
						case "StunServer": addr[0] = cn.InnerText; break;
						case "StunServerPort": GetPort(cn.InnerText, ref port[0]); break;
						case "StunServer1": addr[1] = cn.InnerText; break;
						case "StunServerPort1": GetPort(cn.InnerText, ref port[1]); break;
						case "StunServer2": addr[2] = cn.InnerText; break;
						case "StunServerPort2": GetPort(cn.InnerText, ref port[2]); break;
						case "DtmfRFC2833": GetBool(cn.InnerText, ref result.DTMF_RFC); break;
						case "DtmfInband": GetBool(cn.InnerText, ref result.DTMF_InBand); break;
						case "DtmfSipinfo": GetBool(cn.InnerText, ref result.DTMF_SIPInfo); break;
						case "DtmfPayload": result.DTMF_payload = cn.InnerText; break;
						case "RegistrationTime": GetInt(cn.InnerText, ref result.RegistrationTime); break;
						case "Codecs": result.AudioCodecs = GetCodecs(cn); break;
						case "Voicemail": result.Voicemail = cn.InnerText; break;
						case "SIPTransport": GetInt(cn.InnerText, ref result.SIPTransport); break;
						case "RTPTransport": GetInt(cn.InnerText, ref result.RTPTransport); break;
						case "UseTunnel": GetBool(cn.InnerText, ref result.UseTunnel); break;
						case "TunnelPort": GetPort(cn.InnerText, ref result.TunnelPort); break;
						case "TunnelPass": result.TunnelPassword = cn.InnerText; break;
						case "UseProxy": GetBool(cn.InnerText, ref result.UseProxy); break;
						case "ProxyAddr": result.ProxyAddress = cn.InnerText; break;
						case "ProvLink": result.ProvLink = cn.InnerText; break;
						case "ProvLinkExternal":result.ProvLinkExternal = cn.InnerText; break;
						case "UseCTI": GetBool(cn.InnerText, ref result.UseCTI); break;
						case "StartUpScreen": GetInt(cn.InnerText, ref result.StartUpScreen); break;
						case "MyPhoneServerLocalSSLAddr": result.MyPhoneServerLocalSSLAddr = cn.InnerText; break;
						case "MyPhoneServerPublicSSLAddr": result.MyPhoneServerPublicSSLAddr = cn.InnerText; break;
						case "IntegrationName": result.IntegrationName = cn.InnerText; break;
						case "IntegrationVersion": result.IntegrationVersion = cn.InnerText; break;
						case "CryptoVersion": GetInt(cn.InnerText, ref result.CryptoVersion); break;
					}
				}

				string stun_serv = "";

				// A slot is used only when both its address and a nonzero parsed port are present.
				// Example: StunServer=a with port 3478, StunServer2=b with port 19302 and no
				// StunServer1 gives "a:3478,b:19302".
				for (int i = 0; i < 3; ++i)
				{
					if (addr[i].Length == 0 || port[i] == 0) continue;
					if (stun_serv.Length > 0) stun_serv += ",";
					stun_serv += addr[i] + ":" + port[i].ToString();
				}

				if (stun_serv.Length > 0) result.STUNserversList = stun_serv; 
				// The XML never sets TunnelRemoteAddress, so on this new Profile it always takes
				// PBXLocalAddr, which may itself be null.
				if (string.IsNullOrEmpty(result.TunnelRemoteAddress)) result.TunnelRemoteAddress = result.PBXLocalAddr;
				return result;
			}
			catch(System.Exception) 
			{
				return null;
			}
		}

		public string UaProfileVersion;
		public string UaProfileModel;
		public string UserAgent;

		public event OnProvisioningEventDelegate OnProvisionServerFound;
		public event OnProvisioningEventDelegate OnProvisionURLReady;

		/// <summary>
		/// Maps the names accepted in the profile's Codecs element to name/clock-rate/channels
		/// strings; IsUsing marks the entries picked by one GetCodecs call.
		/// </summary>
		public class CodecDescriptor
		{
			public CodecDescriptor(string name) { Name = name; }

			/// <summary>
			/// Builds a new dictionary on each call, so IsUsing flags set during one parse never
			/// carry into the next.
			/// </summary>
			public static Dictionary<string, CodecDescriptor> CodecsDict()
			{
				return new Dictionary<string, CodecDescriptor>
				{
					{ "G729",  new CodecDescriptor("G729/8000/1") },
					{ "PCMU", new CodecDescriptor("PCMU/8000/1") },
					{ "PCMA", new CodecDescriptor("PCMA/8000/1") },
					{ "G722", new CodecDescriptor("G722/16000/1") },
					{ "GSM", new CodecDescriptor("GSM/8000/1") },
					{ "Speex", new CodecDescriptor("speex/8000/1") },
					{ "iLBC", new CodecDescriptor("iLBC/8000/1") },
					{ "Opus", new CodecDescriptor("opus/48000/2") }
				};
			}

			public string Name 
			{
				get;
				set;
			}
			public bool IsUsing
			{
				get;
				set;
			}
		}

		/// <summary>
		/// State for one local IPv4 address: its socket, the interface MAC sent in the SUBSCRIBE,
		/// and the last datagram with its sender. _handle refers to the same event as _received.
		/// </summary>
		private class UdpListen
		{
			internal IPEndPoint _endpoint;
			internal PhysicalAddress _MAC;
			internal UdpClient _udp_client;
			internal byte[] _payload;
			internal IPEndPoint _remote_ep;
			internal WaitHandle _handle;
			internal ManualResetEvent _received = new ManualResetEvent(false);
		}

		private List<UdpListen> _listening;

		static Provisioning()
		{
			 // Runs once, before the first use of the class, and replaces the process-wide
			 // callback so a server certificate is accepted only when SslPolicyErrors is None.
			 ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
		}

		public Provisioning()
		{
			// Fills the version value of the SUBSCRIBE Event header as user@domain; the model
			// value is "Windows " plus the OS version number.
			UaProfileVersion = System.Environment.UserName + "@" + System.Environment.UserDomainName;			
			UaProfileModel = "Windows " + System.Environment.OSVersion.Version.ToString();			
			UserAgent = "BRIVOLIAPhone for Windows 8";
		}
		
		public void StartWaiting()
		{
			// Blocks until WaitingThread has built _listening and set _stop_event. SendRequest
			// depends on that list, so it must follow this call.
			Task.Factory.StartNew(WaitingThread, TaskCreationOptions.LongRunning);
			_stop_event.WaitOne();
		}

		public void SendRequest()
		{
			// Port 5060 is the standard SIP port; one datagram is sent from each listening socket,
			// so the server sees every local address and its MAC.
			IPEndPoint multicastEndpoint = new IPEndPoint(new IPAddress(new byte[] {224,0,1,75}), 5060);

			foreach (UdpListen li in _listening)
			{
				string req = MakeProvisionReq(li._MAC.ToString(), li._endpoint, UaProfileVersion, UserAgent);
				byte[] data = Encoding.ASCII.GetBytes(req);
				li._udp_client.Send(data, data.Length, multicastEndpoint);
			}
		}

		public void StopWaiting()
		{
			_stop_event.Set();
		}
		// Внутренние члены

		private static void GotProvisionMessage(IAsyncResult res)
		{
			// Completion callback for BeginReceive. It stores the datagram and sender, or null on
			// a socket error, and sets _received in all cases so the waiting loop wakes and starts
			// a new receive.
			UdpListen li = (UdpListen)res.AsyncState;
			try
			{
				li._payload = li._udp_client.EndReceive(res, ref li._remote_ep);
			}
			catch (SocketException)
			{
				li._payload = null;
			}
			finally
			{
				li._received.Set();
			}
		}

		/// <summary>
		/// Completes the asynchronous handler started by BeginInvoke; the delegate itself is passed
		/// as the state object.
		/// </summary>
		private static void PRDInvoked(System.IAsyncResult res)
		{
			((OnProvisioningEventDelegate)res.AsyncState).EndInvoke(res);
		}

		private void WaitingThread() 
		{
			_listening = new List<UdpListen>();
			List<WaitHandle> evs = new List<WaitHandle>();
			evs.Add(_stop_event);
			_stop_event.Reset();

			foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (iface.OperationalStatus != OperationalStatus.Up) continue;

				foreach (var addr in iface.GetIPProperties().UnicastAddresses)
				{
					if (addr.Address.AddressFamily != AddressFamily.InterNetwork) continue;
					// One listener per IPv4 address, so an interface with several addresses gets
					// several sockets that share one MAC.
					if (addr.Address.ToString() == "127.0.0.1") continue;

					UdpListen li = new UdpListen();			
					// Port 0 lets the system choose a free port; the chosen endpoint is read back
					// for the Via and Contact headers.
					li._udp_client = new UdpClient(new IPEndPoint(addr.Address, 0));
					li._endpoint = (IPEndPoint)li._udp_client.Client.LocalEndPoint;
					li._MAC = iface.GetPhysicalAddress();
					li._payload = null;
					this._listening.Add(li);
					li._udp_client.BeginReceive(GotProvisionMessage, li);
					li._handle = li._received;
					evs.Add(li._handle);
				}
			}

			// Releases StartWaiting, then waits briefly and clears the event, so the loop below
			// sees no stop signal.
			this._stop_event.Set();
			Thread.Sleep(100); // даём время PRD подключиться и запросить информацию
			_stop_event.Reset();

			while (!_stop_event.WaitOne(0))
			{
				// Wakes on the stop event or on any listener's received event; the wait list is
				// then rebuilt from scratch with the stop event first.
				WaitHandle.WaitAny(evs.ToArray());
				evs = new List<WaitHandle>(1 + _listening.Count);
				evs.Add(_stop_event);

				foreach (UdpListen li in _listening)
				{
					if (li._handle.WaitOne(0))
					{
						if (li._payload != null)
						{
							// ProfileInfo is a struct, so the handler gets its own copy; Parse
							// inside the handler leaves pi.Message here unchanged for the NOTIFY
							// check.
							ProfileInfo pi = new ProfileInfo();
							pi.PbxAddress = li._remote_ep;
							pi.Message = Encoding.ASCII.GetString(li._payload);
							li._payload = null;

							OnProvisioningEventDelegate dlg = delegate (ProfileInfo profile_info) 
							{
								try 
								{
									if (profile_info.Message == null) return;
									profile_info.Parse();
									
									// A message without a profile URL, such as a plain SIP
									// response, only reports that a server answered; a NOTIFY
									// carrying a URL raises OnProvisionURLReady.
									if (profile_info.ProfileURL == null || profile_info.ProfileURL.Length == 0) 
									{
										if (OnProvisionServerFound != null)
											OnProvisionServerFound(profile_info);
									}
									else 
									{
										if (OnProvisionURLReady != null)
											OnProvisionURLReady(profile_info);
									}
								}
								catch (System.Exception) {}
							};

							// Handlers run off this thread, so a slow subscriber does not delay
							// the reply or the next receive.
							dlg.BeginInvoke(pi, PRDInvoked, dlg);

							if (pi.Message.StartsWith("NOTIFY "))
							{
								// нужно ответить на запрос
								string resp = MakeResponse(pi.Message, "200 OK");
								byte[] data = Encoding.ASCII.GetBytes(resp);
								li._udp_client.Send(data, data.Length, li._remote_ep);
							}
						}

						// The event is cleared before the new receive starts; otherwise the next
						// WaitAny would return at once for data already handled.
						li._received.Reset();
						li._udp_client.BeginReceive(GotProvisionMessage, li);
						evs.Add(li._handle);
					}
					else
					{	// запрос всё ещё активен слушаем дальше
						evs.Add(li._handle);
					}
				}
			}
		}

		/// <summary>
		/// Builds a SUBSCRIBE with Expires 0 and no body. The MAC appears as the user part with a
		/// URL-encoded colon (%3a), and the listening address and port go into Via and Contact, so
		/// replies come back to this socket.
		/// </summary>
		private string MakeProvisionReq(string mac, IPEndPoint listen, string ua_prof_ver, string user_agent)
		{
			string branch = RandomString(24);
			string tag = RandomString(8);
			string callid = RandomString(16);
			return string.Format("SUBSCRIBE sip:MAC%3a{0}@provisioning.pbx.example SIP/2.0\r\n" + 
				"Via: SIP/2.0/UDP {1}:{2};branch=z9hG4bK-{5}\r\n" +
				"Contact: <sip:{1}:{2}>\r\n" +
				"From: <sip:MAC%3a{0}@provisioning.pbx.example>; tag={6}\r\n" +
				"To: <sip:MAC%3a{0}@provisioning.pbx.example>\r\n" +
				"Call-ID: {7}\r\n" +
				"CSeq: 1 SUBSCRIBE\r\n" +
				"Event: ua-profile;version=\"{3}\";Model=\"{8}\"\r\n" +
				"User-Agent: {4}\r\n" +
				"Expires: 0\r\n" +
				"Accept: application/url\r\n" +
				"Content-Length: 0\r\n\r\n", 
				mac, listen.Address.ToString(), listen.Port, ua_prof_ver, user_agent, branch, tag, callid, this.UaProfileModel);
		}

		private Random _rnd = new Random();

		/// <summary>
		/// Each character is drawn from the shared _rnd, from 'a' up to but not including 'z',
		/// since Random.Next excludes its upper bound.
		/// </summary>
		private string RandomString(int size) 
		{
			string res = "";

			for (int i = 0; i < size; ++i)
			{
				int c = _rnd.Next('a', 'z');
				res += ((char)c).ToString();
			}

			return res;
		}

		private string MakeResponse(string notify, string status_line)
		{
			// Splitting on CRLF also scans body lines, but only lines starting with one of the
			// five header names are copied, in the order they appear in the NOTIFY.
			string[] lines = notify.Split(new string[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			string res = "SIP/2.0 " + status_line + "\r\n";

			foreach (string ln in lines)
			{
				if (ln.StartsWith("Via:") || ln.StartsWith("To:") || ln.StartsWith("From:") || ln.StartsWith("Call-ID:") || ln.StartsWith("CSeq:"))
					res += ln + "\r\n";
			}

			// Example: a NOTIFY with Via, From, To, Call-ID, CSeq and Event gives "SIP/2.0 200
			// OK", the first five lines unchanged, then User-Agent and Content-Length 0.
			res += "User-Agent: " + UserAgent + "\r\n"; // возможность переопределения, вдруг пригодится
			res += "Content-Length: 0\r\n\r\n";
			return res;
		}

		/// <summary>
		/// Returns a semicolon-joined list: codecs named in the XML first, in document order with
		/// ",True", then every unnamed codec with ",False". Example: children PCMA and G722 give
		/// "PCMA/8000/1,True;G722/16000/1,True;" followed by the rest. Unknown names are dropped,
		/// and a repeated name appears twice.
		/// </summary>
		private static string GetCodecs(XmlNode rootCodecsNode)
		{
			List<string> names = new List<string>();
			Dictionary<string, CodecDescriptor> codecs_dict = CodecDescriptor.CodecsDict();

			foreach (XmlNode node in rootCodecsNode.ChildNodes)
			{
				string node_name = node.InnerText;
				
				if (codecs_dict.ContainsKey(node_name))
				{
					codecs_dict[node_name].IsUsing = true;
					names.Add(codecs_dict[node_name].Name + ",True");
				}
			}

			var unused = from v in codecs_dict.Values where !v.IsUsing select v;

			foreach (var v in unused)
			{
				 names.Add(v.Name + ",False");
			}

			return string.Join(";", names);
		}


		/// <summary>
		/// Accepts "true"/"false" in any letter case, or any integer, where nonzero means true;
		/// other text leaves the target as it was, null included.
		/// </summary>
		private static void GetBool(string p, ref bool? nullable)
		{
			bool b = false;
			if (bool.TryParse(p, out b)) { nullable = b; return; }
			int n = 0;
			if (int.TryParse(p, out n)) nullable = (n != 0);
		}

		private static void GetInt(string p, ref int? val)
		{
			int r = 0;
			if (int.TryParse(p, out r)) val = r;
		}

		/// <summary>
		/// Text outside 0 to 65535, such as "70000", fails to parse and leaves the port unchanged.
		/// </summary>
		private static void GetPort(string p, ref ushort? val)
		{
			ushort u = 0;
			if (ushort.TryParse(p, out u)) val = u;
		}

		/// <summary>
		/// Manual-reset event used both to signal StartWaiting that setup is done and to stop the
		/// loop.
		/// </summary>
		private EventWaitHandle _stop_event = new EventWaitHandle(false, EventResetMode.ManualReset);
	}

	public delegate void OnProvisioningEventDelegate(ProfileInfo profile_info);

	public struct ProfileInfo 
	{
		public IPEndPoint PbxAddress;
		public string PbxHostName;
		public string PbxUserAgent;
		public string Message;
		public string ProfileURL;

		/// <summary>
		/// Returns false only for an empty message. It takes User-Agent from any message, and a
		/// profile URL only from a NOTIFY.
		/// </summary>
		internal bool Parse() 
		{
			if (Message == null || Message.Length == 0) return false;

			int pos = Message.IndexOf("User-Agent:");

			if (pos >= 0)
			{
				// Eleven is the length of "User-Agent:", so the value starts right after the colon
				// and ends at the next CRLF or at the end of the message.
				pos += 11;
				int en = Message.IndexOf("\r\n", pos);
				this.PbxUserAgent = (en > 0 ? Message.Substring(pos, en - pos) : Message.Substring(pos)).Trim();
			}

			if (Message.StartsWith("SIP/")) return true;

			if (Message.StartsWith("NOTIFY "))
			{
				pos = Message.IndexOf("\"http");

				if (pos > 0) 
				{
					pos++; // открывающая кавычка
					int en = Message.IndexOf('"', pos);
					this.ProfileURL = (en > 0 ? Message.Substring(pos, en - pos) : Message.Substring(pos)).Trim();
				}
			}

			return true;
		}
	}

	/// <summary>
	/// Nullable fields stay null when the profile XML omits them or when their text does not parse;
	/// StartUpScreen and CryptoVersion start at 0.
	/// </summary>
	public class Profile 
	{
		public string ID;
		public string Extension;
		public string AccountName;
		public string OutboundCallerID;
		public string AuthID;
		public string AuthPassword;
		public string VMailPin;
		public string Voicemail;
		public string PBXLocalAddr;
		public string PBXRemoteAddr;
		public ushort? PBXSipPort;
		public bool? UseSTUN;
		public string STUNserversList;
		public int? StartUpScreen = 0;

		public string AudioCodecs;
		public int? SIPTransport;
		public int? RTPTransport;
		
		public ushort? TunnelPort;
		public string TunnelPassword;
		public string TunnelRemoteAddress;
		
		public bool? DTMF_RFC;
		public bool? DTMF_InBand;
		public bool? DTMF_SIPInfo;
		public string DTMF_payload;
		public int? RegistrationTime;
		public bool? UseTunnel;
		public bool? UseProxy;

		public int? CryptoVersion = 0;
		public string ProxyAddress;
		public string ProvLink;
		public string ProvLinkExternal;

		public bool? UseCTI;
		public string MyPhoneServerLocalSSLAddr;
		public string MyPhoneServerPublicSSLAddr;
		public string IntegrationName;
		public string IntegrationVersion;
	}
}
