// Stand-in for the phone server (a PBX, not available here): answers the client channel of
// 006_MyPhoneClientChannelNet over HTTP on 127.0.0.1. POST carries one request and its reply,
// a GET with the session header stays open and carries the pushes, each framed as a 4-byte
// big-endian length and a GenericMessage (length 0 is a keepalive). State (extensions with
// their profiles and registered phones, groups, phone-book contacts, call history, voice mail,
// queues, scheduled conferences, web-meeting settings) starts from PhoneServer.data.xml and
// changes with what the clients send; chat conversations, web meetings and their messages are
// kept as they are sent. Requests that order a phone (make, drop, transfer, divert, pick up,
// barge in, record, play on the phone) are only acknowledged. POSTs under /webmeeting go to the
// web-meeting server (WebMeetings.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using MyPhone.Notifications;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoBuf;

namespace PhoneServer
{
    public partial class Server : IDisposable
    {
        const string SessionHeader = "X-MyPhone-Session";

        class Session
        {
            public string Id;
            public MyExtensionInfo Ext;
            public readonly BlockingCollection<byte[]> Pushes = new BlockingCollection<byte[]>();
        }

        class GroupData
        {
            public int Id;
            public string Name;
            public List<string> Members;
        }

        class Conversation
        {
            public int Id;
            public List<string> Parties;
            public readonly List<ChatMessage> Messages = new List<ChatMessage>();
            // per party: the id of the last message it has read
            public readonly Dictionary<string, int> Read = new Dictionary<string, int>();
        }

        readonly MessageFactory factory = new MessageFactory(new ClientMessageProcessor());
        readonly HttpListener listener = new HttpListener();
        readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();
        readonly object state = new object();
        readonly List<MyExtensionInfo> extensions = new List<MyExtensionInfo>();
        readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        readonly List<GroupData> groups = new List<GroupData>();
        readonly List<Contact> contacts = new List<Contact>();
        // per extension: the files put in each folder, the greeting chosen per status slot
        readonly Dictionary<string, Dictionary<UsersFolder, List<string>>> folders = new Dictionary<string, Dictionary<UsersFolder, List<string>>>();
        readonly Dictionary<string, ResponseGreetings> greetings = new Dictionary<string, ResponseGreetings>();
        readonly List<RequestUpsertScheduledConference> schedules = new List<RequestUpsertScheduledConference>();
        readonly List<Conversation> conversations = new List<Conversation>();
        // lastConferenceId numbers scheduled conferences and web meetings alike: 007 lists both by id
        int lastConversationId, lastMessageId, lastConferenceId;
        readonly List<CallHistoryRecord> calls = new List<CallHistoryRecord>();
        readonly List<QueueStat> queues = new List<QueueStat>();
        readonly List<QueueCallRecord> queueCalls = new List<QueueCallRecord>();
        readonly List<WebMeetingState> webMeetings = new List<WebMeetingState>();
        readonly XElement pbx;
        readonly string dataDir;
        string webMeetingUri;

        /// <summary>Interval of the keepalive frames on the notification connection (ms).</summary>
        public int Keepalive { get; set; }

        public Server(string dataFile)
        {
            pbx = XElement.Load(dataFile);
            dataDir = Path.GetDirectoryName(Path.GetFullPath(dataFile));
            Keepalive = (int?)pbx.Attribute("keepalive") ?? 5000;
            List<XElement> profiles = pbx.Elements("profile").ToList();
            foreach (XElement g in pbx.Elements("group"))
                groups.Add(new GroupData { Id = (int)g.Attribute("id"), Name = (string)g.Attribute("name"), Members = ((string)g.Attribute("members")).Split(' ').ToList() });
            foreach (XElement e in pbx.Elements("extension"))
            {
                MyExtensionInfo ext = new MyExtensionInfo
                {
                    Action = ActionType.FullUpdate,
                    Id = (int)e.Attribute("id"),
                    Number = (string)e.Attribute("number"),
                    FirstName = (string)e.Attribute("firstName"),
                    LastName = (string)e.Attribute("lastName"),
                    MobileNumber = (string)e.Attribute("mobile"),
                    Email = (string)e.Attribute("email"),
                    CurrentProfile = (int)e.Attribute("profile"),
                    DND = false,
                    ChatStatus = ChatStatusType.Online,
                    MyProfiles = new ForwardingProfiles { Action = ActionType.FullUpdate },
                    MyGroups = new GroupIds { Action = ActionType.FullUpdate },
                    VoiceMailBox = new VoiceMails { Action = ActionType.FullUpdate },
                    WebMeetingMD5Password = Md5((string)e.Attribute("password")),
                    SharedBlfs = e.Element("PhoneDevice")?.ToString(SaveOptions.DisableFormatting),
                };
                foreach (XElement p in profiles)
                    ext.MyProfiles.Items.Add(new ForwardingProfile { Action = ActionType.FullUpdate, Id = (int)p.Attribute("id"), Name = (string)p.Attribute("name") });
                foreach (GroupData g in groups.Where(x => x.Members.Contains(ext.Number)))
                    ext.MyGroups.Items.Add(new GroupId { Action = ActionType.FullUpdate, Id = g.Id, Name = g.Name });
                extensions.Add(ext);
                passwords[ext.Number] = (string)e.Attribute("password");
            }
            foreach (XElement c in pbx.Elements("contact"))
                contacts.Add(new Contact
                {
                    Action = ActionType.FullUpdate,
                    Id = (int)c.Attribute("id"),
                    FirstName = (string)c.Attribute("firstName"),
                    LastName = (string)c.Attribute("lastName"),
                    Number = (string)c.Attribute("number"),
                    Company = (string)c.Attribute("company"),
                    AddressNumberOrData5 = (string)c.Attribute("email"),
                    ContactType = ContactType.CompanyPhonebook,
                });
            // the history oldest first, so that a record's id grows with its start
            foreach (XElement c in pbx.Elements("call").OrderBy(c => (System.DateTime)c.Attribute("start")))
            {
                System.DateTime start = (System.DateTime)c.Attribute("start");
                int talk = (int?)c.Attribute("talk") ?? 0;
                string number = (string)c.Attribute("number");
                CallHistoryRecord record = new CallHistoryRecord { DnOwner = (string)c.Attribute("ext"), Id = calls.Count + 1, connections = new CallHistoryConnections() };
                record.connections.parties.Add(new CallHistoryParty
                {
                    Id = record.Id,
                    StartTime = start,
                    ConnectedAt = talk > 0 ? start : default(System.DateTime),
                    EndedAt = talk > 0 ? start.AddSeconds(talk) : default(System.DateTime),
                    PartyDN = number,
                    PartyCallerId = number,
                    PartyDNName = NameOf(number),
                    PartyDNType = extensions.Any(x => x.Number == number) ? DnType.Extension : DnType.ExternalLine,
                    CallType = (CallHistoryType)Enum.Parse(typeof(CallHistoryType), (string)c.Attribute("type")),
                });
                calls.Add(record);
            }
            foreach (MyExtensionInfo ext in extensions)
                ext.MissedCallsCount = calls.Count(r => r.DnOwner == ext.Number && r.connections.parties[0].CallType == CallHistoryType.Missed);
            int voicemails = 0;
            foreach (XElement v in pbx.Elements("voicemail"))
            {
                string from = (string)v.Attribute("from");
                extensions.First(x => x.Number == (string)v.Attribute("ext")).VoiceMailBox.Items.Add(new VoiceMail
                {
                    Action = ActionType.FullUpdate,
                    Id = ++voicemails,
                    Folder = UsersFolder.VoiceMailFolder,
                    Filename = (string)v.Attribute("file"),
                    CallerId = from,
                    CallerName = NameOf(from),
                    ReceivedAt = (System.DateTime)v.Attribute("received"),
                    Duration = (int)v.Attribute("seconds") * 1000,
                    IsNew = (bool?)v.Attribute("new") ?? false,
                });
            }
            foreach (XElement q in pbx.Elements("queue"))
            {
                QueueStat queue = new QueueStat { Action = ActionType.FullUpdate, Id = (int)q.Attribute("id"), Number = (string)q.Attribute("number"), Name = (string)q.Attribute("name"), Agents = new QueueAgents { Action = ActionType.FullUpdate } };
                string[] loggedIn = ((string)q.Attribute("loggedIn") ?? "").Split(' ');
                // the stand-in puts no call through a queue: no agent has serviced one
                foreach (MyExtensionInfo agent in ((string)q.Attribute("agents")).Split(' ').Select(n => extensions.First(x => x.Number == n)))
                    queue.Agents.Items.Add(new QueueAgent
                    {
                        Action = ActionType.FullUpdate, Id = agent.Id, Number = agent.Number, FirstName = agent.FirstName, LastName = agent.LastName,
                        QueueStatus = loggedIn.Contains(agent.Number), Available = agent.DND != true,
                        Stat = new QueueAgentStat { Action = ActionType.FullUpdate, TotalCallsServiced = "0" },
                    });
                queues.Add(queue);
            }
            foreach (MyExtensionInfo ext in extensions)
                ext.QueueStatus = LoggedIn(ext);
            foreach (XElement c in pbx.Elements("queueCall"))
                queueCalls.Add(new QueueCallRecord
                {
                    Id = queueCalls.Count + 1,
                    QueueNumber = (string)c.Attribute("queue"),
                    TimeStart = (System.DateTime)c.Attribute("start"),
                    Waiting = (string)c.Attribute("waited"),
                    FromUserPart = (string)c.Attribute("from"),
                    FromDisplayName = NameOf((string)c.Attribute("from")),
                    DealStatus = QueueCallDealStatus.NotDealt,
                });
            foreach (XElement c in pbx.Elements("conference"))
                schedules.Add(new RequestUpsertScheduledConference
                {
                    Id = ++lastConferenceId,
                    Name = (string)c.Attribute("name"),
                    StartAtUTC = (string)c.Attribute("start"),
                    EndAtUTC = (string)c.Attribute("end"),
                    Moderators = (string)c.Attribute("moderators"),
                    InternalParticipants = (string)c.Attribute("participants"),
                    ConferencePIN = (string)c.Attribute("pin"),
                });
        }

        static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// The web-meeting settings of the data file as the JSON 007 reads (bitrates, formats, media
        /// servers); null when it has none.
        /// </summary>
        string WebMeetingParameters()
        {
            XElement settings = pbx.Element("webMeeting");
            if (settings == null)
                return null;
            return new JObject(
                new JProperty("bitrate", new JArray(Bitrates())),
                new JProperty("bitrate_default", (int)settings.Attribute("bitrateDefault")),
                new JProperty("bitrate_data_default", (int)settings.Attribute("bitrateDataDefault")),
                new JProperty("video_format", new JArray(((string)settings.Attribute("videoFormats")).Split(' '))),
                new JProperty("video_format_default", (string)settings.Attribute("videoFormatDefault")),
                new JProperty("mcus", new JArray(settings.Elements("mcu").Select(m => new JObject(
                    m.Attributes().Select(a => new JProperty(a.Name.LocalName, a.Name == "default" ? (JToken)(bool)a : (string)a)))))))
                .ToString(Formatting.None);
        }

        /// <summary>The video bitrates (kbit/s) a web meeting may take.</summary>
        IEnumerable<int> Bitrates()
        {
            return ((string)pbx.Element("webMeeting")?.Attribute("bitrates") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse);
        }

        /// <summary>
        /// The phones registered on the extension (its registrations in the data file), each
        /// lasting its seconds from now, as a phone registers again before its time runs out.
        /// </summary>
        Registrations Devices(MyExtensionInfo ext)
        {
            Registrations devices = new Registrations { Action = ActionType.FullUpdate };
            foreach (XElement r in pbx.Elements("extension").First(e => (string)e.Attribute("number") == ext.Number).Elements("registration"))
                devices.Items.Add(new Registration
                {
                    Action = ActionType.FullUpdate,
                    Id = (int)r.Attribute("id"),
                    Contact = (string)r.Attribute("contact"),
                    UserAgent = (string)r.Attribute("userAgent"),
                    ExpiresAt = System.DateTime.UtcNow.AddSeconds((int)r.Attribute("expires")),
                });
            return devices;
        }

        /// <summary>The name of an extension or phone-book contact of that number; empty when none.</summary>
        string NameOf(string number)
        {
            MyExtensionInfo ext = extensions.FirstOrDefault(x => x.Number == number);
            if (ext != null)
                return ext.FirstName + " " + ext.LastName;
            Contact contact = contacts.FirstOrDefault(x => x.Number == number);
            return contact == null ? "" : contact.FirstName + " " + contact.LastName;
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            webMeetingUri = "http://127.0.0.1:" + port + "/webmeeting/";
            listener.Start();
            Task.Run(Accept);
        }

        /// <summary>Ends every session's notification connection and stops listening.</summary>
        public void Stop()
        {
            foreach (Session s in sessions.Values)
                s.Pushes.CompleteAdding();
            sessions.Clear();
            try
            {
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            Stop();
        }

        async Task Accept()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }
                Task.Factory.StartNew(() => Handle(ctx), TaskCreationOptions.LongRunning);
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            HttpListenerResponse resp = ctx.Response;
            try
            {
                Session session = null;
                string id = ctx.Request.Headers[SessionHeader];
                if (id != null)
                    sessions.TryGetValue(id, out session);
                if (ctx.Request.HttpMethod == "GET")
                {
                    if (session == null)
                        resp.StatusCode = 403;
                    else
                        Notify(resp, session);
                    return;
                }
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                if (ctx.Request.Url.AbsolutePath.StartsWith("/webmeeting", StringComparison.OrdinalIgnoreCase))
                {
                    ServeWebMeeting(ctx, body.ToArray());
                    return;
                }
                IExtensible request = factory.Deserialize(body.ToArray(), (int)body.Length);
                if (session == null && !(request is Login))
                {
                    resp.StatusCode = 403;
                    return;
                }
                byte[] reply = factory.Serialize(Answer(session, request));
                resp.ContentType = "application/octet-stream";
                resp.ContentLength64 = reply.Length;
                resp.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                try
                {
                    resp.StatusCode = 400;
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    resp.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        void Notify(HttpListenerResponse resp, Session session)
        {
            resp.SendChunked = true;
            resp.ContentType = "application/octet-stream";
            Stream output = resp.OutputStream;
            byte[] frame = new byte[4];
            do
            {
                output.Write(frame, 0, frame.Length);
                output.Flush();
                if (!session.Pushes.TryTake(out frame, Keepalive))
                    frame = new byte[4];
            }
            while (!session.Pushes.IsCompleted || frame.Length > 4);
        }

        void Push(Session session, IExtensible message)
        {
            byte[] data = factory.Serialize(message);
            byte[] frame = new byte[4 + data.Length];
            frame[0] = (byte)(data.Length >> 24);
            frame[1] = (byte)(data.Length >> 16);
            frame[2] = (byte)(data.Length >> 8);
            frame[3] = (byte)data.Length;
            Array.Copy(data, 0, frame, 4, data.Length);
            try
            {
                session.Pushes.Add(frame);
            }
            catch (InvalidOperationException)
            {
            }
        }

        static ResponseAcknowledge Ack(bool success, string message = null)
        {
            return new ResponseAcknowledge { Success = success, Message = message };
        }

        IExtensible Answer(Session session, IExtensible request)
        {
            System.DateTime arrived = System.DateTime.UtcNow;
            lock (state)
            {
                switch (request)
                {
                    case Login login:
                        return DoLogin(login);
                    case Logout _:
                        sessions.TryRemove(session.Id, out _);
                        session.Pushes.CompleteAdding();
                        // its last session ended: the extension is no longer registered
                        if (!sessions.Values.Any(s => s.Ext == session.Ext))
                            PushMember(session.Ext);
                        return Ack(true);
                    case RequestMyInfo _:
                        MyExtensionInfo info = Serializer.DeepClone(session.Ext);
                        info.ActiveDevices = Devices(session.Ext);
                        Push(session, info);
                        Push(session, LocalGroups(session.Ext, ActionType.FullUpdate, null));
                        Queues mine = new Queues { Action = ActionType.FullUpdate };
                        mine.Items.AddRange(queues.Where(q => IsAgent(q, session.Ext)).Select(Serializer.DeepClone));
                        Push(session, mine);
                        Conferences scheduled = new Conferences { Action = ActionType.FullUpdate };
                        scheduled.Items.AddRange(schedules.Where(x => Sees(session.Ext, x)).Select(x => ToConference(x, ActionType.FullUpdate)));
                        Push(session, scheduled);
                        return Ack(true);
                    case RequestServerTime _:
                        System.DateTime sent = System.DateTime.UtcNow;
                        return new ResponseServerTime
                        {
                            ArrivedAtServerLocalUTCtime = arrived.AddTicks(-(arrived.Ticks % TimeSpan.TicksPerSecond)),
                            ArrivedAtMSecs = arrived.Millisecond,
                            SentAtServerLocalUTCtime = sent.AddTicks(-(sent.Ticks % TimeSpan.TicksPerSecond)),
                            SentAtMSecs = sent.Millisecond,
                        };
                    case RequestGetExtensions get:
                        ResponseGetExtensions list = new ResponseGetExtensions { Action = ActionType.FullUpdate };
                        list.Items.AddRange(extensions.Select(ToExtensionInfo).Concat(pbx.Elements("dn").Select(d => new ExtensionInfo
                        {
                            Action = ActionType.FullUpdate,
                            Id = (int)d.Attribute("id"),
                            Type = (DnType)Enum.Parse(typeof(DnType), (string)d.Attribute("type")),
                            Number = (string)d.Attribute("number"),
                            FirstName = (string)d.Attribute("name"),
                        })).Concat(queues.Select(q => new ExtensionInfo
                        {
                            Action = ActionType.FullUpdate, Id = q.Id, Type = DnType.Queue, Number = q.Number, FirstName = q.Name,
                        })).Where(x => get.Type == null || x.Type == get.Type));
                        return list;
                    case RequestGetSystemParameters _:
                        return new ResponseSystemParameters
                        {
                            VmailDialCode = (string)pbx.Attribute("vmailDialCode"),
                            IntercomDialCode = (string)pbx.Attribute("intercomDialCode"),
                            ChatIsEnabled = true,
                            WebMeetingURI = webMeetingUri,
                            WebMeetingParameters = WebMeetingParameters(),
                            WebMeetingBestMCU = (string)pbx.Element("webMeeting")?.Attribute("bestMcu"),
                            DialCodeProfile = (string)pbx.Attribute("dialCodeProfile"),
                            LoggedInQueue = (string)pbx.Attribute("loggedInQueue"),
                            LoggedOutQueue = (string)pbx.Attribute("loggedOutQueue"),
                        };
                    case RequestChangeStatus change:
                        return ChangeStatus(session, change);
                    case RequestLookupContact lookup:
                        return Lookup(lookup);
                    case RequestUpdateContact update:
                        return UpdateContact(update);
                    case RequestPutFile put:
                        List<string> files = Folder(session, put.Folder ?? UsersFolder.GreetingsFolder);
                        if (!files.Contains(put.FileName))
                            files.Add(put.FileName);
                        return Ack(true);
                    case RequestGetFolder get:
                        ResponseGetFolder folder = new ResponseGetFolder { Folder = get.Folder };
                        folder.Files.AddRange(Folder(session, get.Folder ?? UsersFolder.GreetingsFolder));
                        return folder;
                    case RequestGetGreetings _:
                        ResponseGreetings chosen;
                        return Serializer.DeepClone(greetings.TryGetValue(session.Ext.Number, out chosen) ? chosen : new ResponseGreetings());
                    case RequestSetGreetings set:
                        greetings[session.Ext.Number] = new ResponseGreetings
                        {
                            Default = set.Default, Available = set.Available, Away = set.Away,
                            OutOfOffice = set.OutOfOffice, Custom1 = set.Custom1, Custom2 = set.Custom2,
                        };
                        return Ack(true);
                    case RequestCreateConferenceScheduleTemplate _:
                        // a new conference: the next id, a PIN made from it, the user as moderator
                        int id = ++lastConferenceId;
                        return new RequestUpsertScheduledConference
                        {
                            Id = id,
                            ConferencePIN = (100000 + id).ToString(),
                            Moderators = session.Ext.Number,
                            ExternalNumberOfConference = (string)pbx.Attribute("conferenceNumber"),
                        };
                    case RequestUpsertScheduledConference upsert:
                        return Upsert(session, upsert);
                    case RequestGetConferenceSchedule get:
                        RequestUpsertScheduledConference schedule = schedules.FirstOrDefault(x => x.Id == get.Id);
                        return schedule == null ? Ack(false, "No conference " + get.Id) : (IExtensible)Serializer.DeepClone(schedule);
                    case RequestChangeConference change when change.method == "delete":
                        RequestUpsertScheduledConference ended = schedules.FirstOrDefault(x => x.ConferencePIN == change.pin);
                        return ended == null ? Ack(false, "No conference with PIN " + change.pin) : Upsert(session, new RequestUpsertScheduledConference { Id = ended.Id, DeleteSchedule = true });
                    case RequestCallHistory history:
                        ResponseCallHistory page = new ResponseCallHistory();
                        page.Records.AddRange(calls.Where(r => r.DnOwner == session.Ext.Number && (history.CallType == null || history.CallType == CallHistoryType.AllCalls || r.connections.parties.Any(p => p.CallType == history.CallType)))
                            .OrderByDescending(r => r.Id).Skip(history.RecordOffset ?? 0).Take(history.RecordLimit ?? int.MaxValue));
                        return page;
                    case RequestDeleteCallHistory delete:
                        calls.RemoveAll(r => r.DnOwner == session.Ext.Number && (delete.Type == DeleteHistoryType.All || delete.IdList.Contains(r.Id)));
                        return Ack(true);
                    case RequestResetMyMissedCalls _:
                        session.Ext.MissedCallsCount = 0;
                        PushTo(session.Ext, new MyExtensionInfo { Action = ActionType.Updated, Id = session.Ext.Id, MissedCallsCount = 0 });
                        return Ack(true);
                    case RequestGetFile file:
                        VoiceMail recorded = session.Ext.VoiceMailBox.Items.FirstOrDefault(v => v.Filename == file.FileName);
                        return recorded == null ? Ack(false, "No file " + file.FileName) : new ResponseFile { Content = File.ReadAllBytes(Path.Combine(dataDir, recorded.Filename)) };
                    case RequestSetVoiceMailHeard heard:
                        VoiceMail listened = session.Ext.VoiceMailBox.Items.FirstOrDefault(v => v.Id == heard.Id);
                        if (listened == null)
                            return Ack(false, "No voice mail " + heard.Id);
                        listened.IsNew = heard.IsHeard != true;
                        return PushVoiceMail(session.Ext, new VoiceMail { Action = ActionType.Updated, Id = listened.Id, IsNew = listened.IsNew });
                    case RequestDeleteVoiceMail deleteVoiceMail:
                        if (session.Ext.VoiceMailBox.Items.RemoveAll(v => v.Id == deleteVoiceMail.Id) == 0)
                            return Ack(false, "No voice mail " + deleteVoiceMail.Id);
                        return PushVoiceMail(session.Ext, new VoiceMail { Action = ActionType.Deleted, Id = deleteVoiceMail.Id });
                    case RequestGetMyRights _:
                        return new ResponseGetMyRights { CanModifyCompanyBook = (bool?)pbx.Elements("extension").First(e => (string)e.Attribute("number") == session.Ext.Number).Attribute("editPhoneBook") ?? false };
                    case RequestQueueCalls queued:
                        ResponseQueueCalls abandoned = new ResponseQueueCalls();
                        abandoned.Records.AddRange(queueCalls.Where(c => c.TimeStart >= queued.TimeStart && queues.Any(q => q.Number == c.QueueNumber && IsAgent(q, session.Ext)))
                            .OrderByDescending(c => c.TimeStart).Skip(queued.RecordOffset ?? 0).Take(queued.RecordLimit ?? int.MaxValue));
                        return abandoned;
                    case RequestSetQueueCallData dealt:
                        return SetQueueCalls(new[] { dealt.Id }, dealt.DealStatus, dealt.IsVisible);
                    case RequestSetQueueCallDataBulk dealtAll:
                        return SetQueueCalls(dealtAll.IdList, dealtAll.DealStatus, dealtAll.IsVisible);
                    case RequestSetQueueStatus queueStatus:
                        return SetQueueStatus(session, queueStatus);
                    case RequestUpdateFwdProfile fwd:
                        return UpdateProfiles(session.Ext, fwd.Update);
                    case RequestSetSharedBlfs blfs:
                        session.Ext.SharedBlfs = blfs.SharedBlfs;
                        PushTo(session.Ext, new MyExtensionInfo { Action = ActionType.Updated, Id = session.Ext.Id, SharedBlfs = blfs.SharedBlfs });
                        return Ack(true);
                    case WebMeetingState meeting:
                        return UpsertWebMeeting(session, meeting);
                    case RequestGetWebMeetings _:
                        WebMeetings invited = new WebMeetings { Action = ActionType.FullUpdate };
                        invited.Items.AddRange(webMeetings.Where(m => IsInvited(m, session.Ext)).Select(Serializer.DeepClone));
                        return invited;
                    case RequestMyChatParties chats:
                        return ChatParties(session, chats);
                    case RequestUnreadMessagesCount _:
                        ResponseUnreadMessagesCount unread = new ResponseUnreadMessagesCount();
                        foreach (Conversation c in conversations.Where(c => c.Parties.Contains(session.Ext.Number)))
                        {
                            int seen;
                            c.Read.TryGetValue(session.Ext.Number, out seen);
                            int count = c.Messages.Count(m => m.SenderNumber != session.Ext.Number && m.Id > seen);
                            if (count > 0)
                                unread.Items.Add(new PartyWithUnreadMessages { Party = string.Join(",", c.Parties), IdConversation = c.Id, Count = count });
                        }
                        return unread;
                    case RequestDeleteChat deleteChat:
                        foreach (Conversation c in conversations.Where(c => c.Parties.Contains(session.Ext.Number) && (deleteChat.ConversationIds.Contains(c.Id) || deleteChat.Items.Contains(string.Join(",", c.Parties)))).ToList())
                        {
                            conversations.Remove(c);
                            foreach (Session s in sessions.Values.Where(x => x != session && c.Parties.Contains(x.Ext.Number)))
                                Push(s, new NotificationConversationRemoved { IdConversation = c.Id });
                        }
                        return Ack(true);
                    case RequestCreateConversation create:
                        Conversation chat = create.IdConversation != null ? Mine(session, create.IdConversation) : ConversationOf(session, create.Party.Split(','));
                        if (chat == null)
                            return Ack(false, "No conversation " + create.IdConversation);
                        return new ResponseConversationInfo { Conversation = PartyInfo(chat) };
                    case RequestSendChatMessage send:
                        return Post(session, ConversationOf(session, send.Recipients.Select(r => string.IsNullOrEmpty(r.BridgeNumber) ? r.ExtNumber : r.ExtNumber + "@" + r.BridgeNumber)), send.Message);
                    case RequestSendChatMessageToConversation toChat:
                        Conversation to = Mine(session, toChat.IdConversation);
                        return to == null ? Ack(false, "No conversation " + toChat.IdConversation) : Post(session, to, toChat.Message);
                    case RequestGetMyLastMessages last:
                        ResponseMyMessages read = new ResponseMyMessages();
                        Conversation of = Mine(session, last.IdConversation);
                        if (of != null)
                            read.Messages.AddRange(of.Messages.Where(m => last.StartFromId == null || m.Id < last.StartFromId).Reverse().Take(last.Count ?? of.Messages.Count).Reverse());
                        // the newest messages shown: the conversation is read
                        if (of != null && of.Messages.Count > 0 && last.StartFromId == null)
                            of.Read[session.Ext.Number] = of.Messages.Last().Id.Value;
                        return read;
                    default:
                        return Ack(true);
                }
            }
        }

        /// <summary>The conversation of that id, when the session's extension takes part in it.</summary>
        Conversation Mine(Session session, int? id)
        {
            return conversations.FirstOrDefault(c => c.Id == id && c.Parties.Contains(session.Ext.Number));
        }

        /// <summary>
        /// The conversation of the session's extension with these parties (extension numbers,
        /// extension@bridge), started when there is none.
        /// </summary>
        Conversation ConversationOf(Session session, IEnumerable<string> others)
        {
            List<string> parties = others.Select(p => p.Trim()).Concat(new[] { session.Ext.Number }).Distinct().OrderBy(p => p).ToList();
            Conversation chat = conversations.FirstOrDefault(c => c.Parties.SequenceEqual(parties));
            if (chat == null)
                conversations.Add(chat = new Conversation { Id = ++lastConversationId, Parties = parties });
            return chat;
        }

        /// <summary>
        /// Keeps the message in the conversation and pushes it to every session of its parties,
        /// the sender's included.
        /// </summary>
        IExtensible Post(Session session, Conversation chat, string text)
        {
            ChatMessage message = new ChatMessage
            {
                Id = ++lastMessageId,
                SenderNumber = session.Ext.Number,
                SenderName = session.Ext.FirstName + " " + session.Ext.LastName,
                Recipient = new ChatRecipient { ExtNumber = chat.Parties.First(p => p != session.Ext.Number) },
                Message = text,
                Time = System.DateTime.UtcNow,
                IsNew = true,
                Party = string.Join(",", chat.Parties),
                IdConversation = chat.Id,
            };
            chat.Messages.Add(message);
            chat.Read[session.Ext.Number] = lastMessageId;
            ResponseMyMessages push = new ResponseMyMessages();
            push.Messages.Add(message);
            foreach (Session s in sessions.Values.Where(x => chat.Parties.Contains(x.Ext.Number)))
                Push(s, push);
            return Ack(true);
        }

        /// <summary>
        /// One page of the conversations of the session's extension, the latest first, whose
        /// parties' numbers or names hold the search text; none are archived.
        /// </summary>
        IExtensible ChatParties(Session session, RequestMyChatParties request)
        {
            string search = request.SearchString ?? "";
            ResponseMyChatParties page = new ResponseMyChatParties();
            foreach (Conversation c in conversations
                .Where(c => request.IsArchived != true && c.Parties.Contains(session.Ext.Number) && c.Parties.Any(p => (p + " " + NameOf(p)).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0))
                .OrderByDescending(c => c.Messages.Count == 0 ? 0 : c.Messages.Last().Id).Skip(request.From ?? 0).Take(request.Count ?? int.MaxValue))
            {
                page.Participants.Add(PartyInfo(c));
                if (c.Messages.Count > 0)
                    page.LastMessages.Add(c.Messages.Last());
            }
            return page;
        }

        ChatPartyInfo PartyInfo(Conversation chat)
        {
            ChatPartyInfo info = new ChatPartyInfo { IdConversation = chat.Id, Party = string.Join(",", chat.Parties) };
            foreach (string[] party in chat.Parties.Select(p => p.Split('@')))
                info.Recipients.Add(new ChatRecipientEx { Recipient = new ChatRecipient { ExtNumber = party[0], BridgeNumber = party.Length > 1 ? party[1] : null, Name = NameOf(party[0]) } });
            return info;
        }

        void PushTo(MyExtensionInfo ext, IExtensible message)
        {
            foreach (Session s in sessions.Values.Where(x => x.Ext == ext))
                Push(s, message);
        }

        /// <summary>Pushes a change of one message of the extension's voice mail box.</summary>
        IExtensible PushVoiceMail(MyExtensionInfo ext, VoiceMail change)
        {
            MyExtensionInfo upd = new MyExtensionInfo { Action = ActionType.Updated, Id = ext.Id, VoiceMailBox = new VoiceMails { Action = ActionType.Updated } };
            upd.VoiceMailBox.Items.Add(change);
            PushTo(ext, upd);
            return Ack(true);
        }

        /// <summary>Copies the members the change carries (not null), Action and Id aside.</summary>
        static void Copy(object change, object kept, params string[] skip)
        {
            foreach (PropertyInfo p in change.GetType().GetProperties().Where(p => p.CanWrite && p.Name != "Action" && p.Name != "Id" && !skip.Contains(p.Name)))
            {
                object value = p.GetValue(change, null);
                if (value != null)
                    p.SetValue(kept, value, null);
            }
        }

        /// <summary>
        /// Stores the profiles' changes and pushes the changed profiles to the extension's sessions,
        /// a change of the current one (its name, its message) to its colleagues too.
        /// </summary>
        IExtensible UpdateProfiles(MyExtensionInfo ext, ForwardingProfiles update)
        {
            MyExtensionInfo upd = new MyExtensionInfo { Action = ActionType.Updated, Id = ext.Id, MyProfiles = new ForwardingProfiles { Action = ActionType.Updated } };
            foreach (ForwardingProfile change in update.Items)
            {
                ForwardingProfile profile = ext.MyProfiles.Items.FirstOrDefault(p => p.Id == change.Id);
                if (profile == null)
                    return Ack(false, "No profile " + change.Id);
                Copy(change, profile);
                ForwardingProfile sent = Serializer.DeepClone(profile);
                sent.Action = ActionType.Updated;
                upd.MyProfiles.Items.Add(sent);
            }
            PushTo(ext, upd);
            if (update.Items.Any(p => p.Id == ext.CurrentProfile))
                PushMember(ext);
            return Ack(true);
        }

        static bool IsAgent(QueueStat queue, MyExtensionInfo ext)
        {
            return queue.Agents.Items.Any(a => a.Number == ext.Number);
        }

        /// <summary>An agent logged in to one of its queues.</summary>
        bool LoggedIn(MyExtensionInfo ext)
        {
            return queues.Any(q => q.Agents.Items.Any(a => a.Number == ext.Number && a.QueueStatus == true));
        }

        /// <summary>
        /// Logs the agent (the session's extension when none is named) in or out of the queue; its
        /// extension's queue status follows (logged in to one of its queues), pushed as a status
        /// change.
        /// </summary>
        IExtensible SetQueueStatus(Session session, RequestSetQueueStatus request)
        {
            QueueStat queue = queues.FirstOrDefault(q => q.Id == request.QueueId);
            QueueAgent agent = queue?.Agents.Items.FirstOrDefault(a => a.Id == (request.AgentId ?? session.Ext.Id));
            if (agent == null)
                return Ack(false, "No agent " + (request.AgentId ?? session.Ext.Id) + " in queue " + request.QueueId);
            LogAgent(queue, agent, request.NewQueueStatus);
            MyExtensionInfo ext = extensions.First(x => x.Number == agent.Number);
            if (ext.QueueStatus != LoggedIn(ext))
            {
                ext.QueueStatus = LoggedIn(ext);
                PushTo(ext, new MyExtensionInfo { Action = ActionType.Updated, Id = ext.Id, QueueStatus = ext.QueueStatus });
                PushMember(ext);
            }
            return Ack(true);
        }

        /// <summary>
        /// Logs the agent in or out of the queue and pushes the change to the sessions of the
        /// queue's agents.
        /// </summary>
        void LogAgent(QueueStat queue, QueueAgent agent, bool? status)
        {
            agent.QueueStatus = status;
            Queues change = new Queues { Action = ActionType.Updated };
            change.Items.Add(new QueueStat { Action = ActionType.Updated, Id = queue.Id, Agents = new QueueAgents { Action = ActionType.Updated } });
            change.Items[0].Agents.Items.Add(new QueueAgent { Action = ActionType.Updated, Id = agent.Id, QueueStatus = agent.QueueStatus });
            foreach (Session s in sessions.Values.Where(x => IsAgent(queue, x.Ext)))
                Push(s, change);
        }

        /// <summary>Marks abandoned queue calls dealt with, or hides them (not visible).</summary>
        IExtensible SetQueueCalls(IEnumerable<int?> ids, QueueCallDealStatus? status, bool? visible)
        {
            foreach (QueueCallRecord call in queueCalls.Where(c => ids.Contains(c.Id)).ToList())
            {
                if (status != null)
                    call.DealStatus = status;
                if (visible == false)
                    queueCalls.Remove(call);
            }
            return Ack(true);
        }

        /// <summary>The schedule's moderators and participants see it.</summary>
        static bool Sees(MyExtensionInfo ext, RequestUpsertScheduledConference schedule)
        {
            return (schedule.Moderators + "," + schedule.InternalParticipants).Split(',').Select(n => n.Trim()).Contains(ext.Number);
        }

        static ConferenceState ToConference(RequestUpsertScheduledConference schedule, ActionType action)
        {
            return new ConferenceState
            {
                Action = action,
                Id = schedule.Id,
                ScheduleID = schedule.Id,
                Name = schedule.Name,
                Description = schedule.Description,
                StartAt = schedule.StartAtUTC,
                EndAt = schedule.EndAtUTC,
                PinCode = schedule.ConferencePIN,
                DisableUserInteractions = schedule.DisableUserInteractions,
                IsScheduled = true,
                IsActive = false,
            };
        }

        /// <summary>
        /// Stores (or deletes) a schedule; one without an id is new: it gets the next id, a PIN
        /// when it has none and the user as moderator when it names none. Who sees it gets it,
        /// who saw it and no longer does gets its removal.
        /// </summary>
        IExtensible Upsert(Session session, RequestUpsertScheduledConference upsert)
        {
            if (upsert.Id == null)
            {
                upsert.Id = ++lastConferenceId;
                if (string.IsNullOrEmpty(upsert.ConferencePIN))
                    upsert.ConferencePIN = (100000 + upsert.Id).ToString();
                if (string.IsNullOrEmpty(upsert.Moderators))
                    upsert.Moderators = session.Ext.Number;
            }
            RequestUpsertScheduledConference old = schedules.FirstOrDefault(x => x.Id == upsert.Id);
            schedules.Remove(old);
            bool kept = upsert.DeleteSchedule != true;
            if (kept)
                schedules.Add(upsert);
            foreach (Session s in sessions.Values)
            {
                Conferences change = new Conferences { Action = ActionType.Updated };
                if (kept && Sees(s.Ext, upsert))
                    change.Items.Add(ToConference(upsert, ActionType.FullUpdate));
                else if (old != null && Sees(s.Ext, old))
                    change.Items.Add(new ConferenceState { Action = ActionType.Deleted, Id = old.Id });
                if (change.Items.Count > 0)
                    Push(s, change);
            }
            return Ack(true);
        }

        static bool IsInvited(WebMeetingState meeting, MyExtensionInfo ext)
        {
            return new[] { meeting.Organizer }.Concat(meeting.Participants.Items).Any(p => p.ExtensionNumber == ext.Number || string.Equals(p.Email, ext.Email, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Creates (no id), changes (the members sent, participants by their action) or deletes a
        /// web meeting; a new one gets the next id, a PIN and the user as organizer. Answered with
        /// the meeting's new state, a deletion with an acknowledge.
        /// </summary>
        IExtensible UpsertWebMeeting(Session session, WebMeetingState change)
        {
            WebMeetingState meeting = webMeetings.FirstOrDefault(m => m.Id == change.Id);
            if (change.Id != null && meeting == null)
                return Ack(false, "No web meeting " + change.Id);
            if (change.Action == ActionType.Deleted)
            {
                webMeetings.Remove(meeting);
                return Ack(meeting != null, meeting == null ? "No web meeting" : null);
            }
            if (meeting == null)
            {
                int id = ++lastConferenceId;
                webMeetings.Add(meeting = new WebMeetingState
                {
                    Action = ActionType.FullUpdate,
                    Id = id,
                    Pin = (200000 + id).ToString(),
                    Organizer = new WebMeetingParticipant { Action = ActionType.NoUpdates, Key = Guid.NewGuid().ToString("N"), Name = NameOf(session.Ext.Number), Email = session.Ext.Email, ExtensionNumber = session.Ext.Number, Moderator = true },
                    Participants = new WebMeetingParticipants { Action = ActionType.FullUpdate },
                });
            }
            Copy(change, meeting, "Participants", "Organizer");
            // the video bitrate is one the settings offer: their default when none or another is sent
            if (pbx.Element("webMeeting") != null && !Bitrates().Contains(meeting.BitrateVideo ?? 0))
                meeting.BitrateVideo = (int)pbx.Element("webMeeting").Attribute("bitrateDefault");
            foreach (WebMeetingParticipant p in change.Participants == null ? new List<WebMeetingParticipant>() : change.Participants.Items)
            {
                WebMeetingParticipant kept = meeting.Participants.Items.FirstOrDefault(x => string.Equals(x.Email, p.Email, StringComparison.OrdinalIgnoreCase));
                if (p.Action == ActionType.Deleted)
                    meeting.Participants.Items.Remove(kept);
                else if (p.Action == ActionType.Inserted || p.Action == ActionType.Updated)
                {
                    if (kept == null)
                        meeting.Participants.Items.Add(kept = new WebMeetingParticipant { Action = ActionType.NoUpdates, Key = Guid.NewGuid().ToString("N"), Email = p.Email });
                    kept.Name = p.Name;
                    kept.ExtensionNumber = p.ExtensionNumber;
                }
            }
            return Serializer.DeepClone(meeting);
        }

        List<string> Folder(Session session, UsersFolder folder)
        {
            Dictionary<UsersFolder, List<string>> mine;
            if (!folders.TryGetValue(session.Ext.Number, out mine))
                folders[session.Ext.Number] = mine = new Dictionary<UsersFolder, List<string>>();
            List<string> files;
            if (!mine.TryGetValue(folder, out files))
                mine[folder] = files = new List<string>();
            return files;
        }

        IExtensible DoLogin(Login login)
        {
            string password;
            MyExtensionInfo ext = extensions.FirstOrDefault(x => x.Number == login.User);
            if (ext == null || !passwords.TryGetValue(ext.Number, out password) || password != login.Password)
                return new LoginInfo { IsAuthenticated = false, ValidationMessage = "Wrong user name or password" };
            Session session = new Session { Id = Guid.NewGuid().ToString("N"), Ext = ext };
            bool registered = sessions.Values.Any(s => s.Ext == ext);
            sessions[session.Id] = session;
            // its first session registers the extension (the session itself gets it with its groups)
            if (!registered)
                PushMember(ext, session);
            return new LoginInfo
            {
                IsAuthenticated = true,
                ExtensionId = ext.Id,
                SessionId = session.Id,
                AddpTimeout = Keepalive,
                ServerVersion = (string)pbx.Attribute("serverVersion"),
                PbxVersion = (string)pbx.Attribute("serverVersion"),
                LicenseType = (int?)pbx.Attribute("licenseType"),
            };
        }

        /// <summary>
        /// Applies the change to the session's extension (or TargetExtension), then pushes the
        /// changed fields to that extension's sessions, the member to its groups' sessions and a
        /// changed name or number to the directory of every session.
        /// </summary>
        IExtensible ChangeStatus(Session session, RequestChangeStatus change)
        {
            MyExtensionInfo ext = change.TargetExtension == null ? session.Ext : extensions.FirstOrDefault(x => x.Number == change.TargetExtension);
            if (ext == null)
                return Ack(false, "No extension " + change.TargetExtension);
            MyExtensionInfo upd = new MyExtensionInfo { Action = ActionType.Updated, Id = ext.Id };
            if (change.ProfileId != null)
            {
                if (!ext.MyProfiles.Items.Any(p => p.Id == change.ProfileId))
                    return Ack(false, "No profile " + change.ProfileId);
                ext.CurrentProfile = upd.CurrentProfile = change.ProfileId;
            }
            if (change.CustomMessage != null)
            {
                ForwardingProfile profile = ext.MyProfiles.Items.First(p => p.Id == (change.ProfileId ?? ext.CurrentProfile));
                profile.CustomMessage = change.CustomMessage;
                upd.MyProfiles = new ForwardingProfiles { Action = ActionType.Updated };
                upd.MyProfiles.Items.Add(new ForwardingProfile { Action = ActionType.Updated, Id = profile.Id, CustomMessage = profile.CustomMessage });
            }
            if (change.DND != null)
                ext.DND = upd.DND = change.DND;
            if (change.QueueStatus != null)
            {
                ext.QueueStatus = upd.QueueStatus = change.QueueStatus;
                // the agent logs in to or out of each of its queues
                foreach (QueueStat queue in queues.Where(q => IsAgent(q, ext)))
                    LogAgent(queue, queue.Agents.Items.First(a => a.Number == ext.Number), change.QueueStatus);
            }
            if (change.ChatStatus != null)
                ext.ChatStatus = upd.ChatStatus = change.ChatStatus;
            if (change.FirstName != null)
                ext.FirstName = upd.FirstName = change.FirstName;
            if (change.LastName != null)
                ext.LastName = upd.LastName = change.LastName;
            if (change.MobileNumber != null)
                ext.MobileNumber = upd.MobileNumber = change.MobileNumber;
            if (change.Email != null)
                ext.Email = upd.Email = change.Email;
            ResponseExtensionsChanged renamed = null;
            if (change.FirstName != null || change.LastName != null || change.MobileNumber != null || change.Email != null)
                renamed = new ResponseExtensionsChanged { Type = DnType.Extension, Update = new Contact
                {
                    Action = ActionType.Updated,
                    Id = ext.Id,
                    ExtensionNumber = ext.Number,
                    FirstName = ext.FirstName,
                    LastName = ext.LastName,
                    Number = ext.MobileNumber,
                    AddressNumberOrData5 = ext.Email,
                } };
            foreach (Session s in sessions.Values)
            {
                if (s.Ext == ext)
                    Push(s, upd);
                if (renamed != null)
                    Push(s, renamed);
            }
            PushMember(ext);
            return Ack(true);
        }

        /// <summary>
        /// Pushes the member as it stands (profile, status, registered: while it has a session) to
        /// the sessions of the extensions sharing a group with it, skip aside.
        /// </summary>
        void PushMember(MyExtensionInfo ext, Session skip = null)
        {
            foreach (Session s in sessions.Values.Where(x => x != skip))
            {
                Groups member = LocalGroups(s.Ext, ActionType.Updated, ext);
                if (member.Items.Count > 0)
                    Push(s, member);
            }
        }

        /// <summary>
        /// The groups the viewer belongs to; with only set, just those holding that member, with
        /// that member alone.
        /// </summary>
        Groups LocalGroups(MyExtensionInfo viewer, ActionType action, MyExtensionInfo only)
        {
            Groups result = new Groups { Action = action, FromLocalPbx = true, IsConnected = true, IsAllowed = true };
            foreach (GroupData g in groups.Where(x => x.Members.Contains(viewer.Number) && (only == null || x.Members.Contains(only.Number))))
            {
                Group group = new Group { Action = action, Id = g.Id, Name = g.Name, Members = new GroupMembers { Action = action } };
                foreach (MyExtensionInfo ext in extensions.Where(x => g.Members.Contains(x.Number) && (only == null || x == only)))
                {
                    ForwardingProfile profile = ext.MyProfiles.Items.FirstOrDefault(p => p.Id == ext.CurrentProfile);
                    group.Members.Items.Add(new GroupMember
                    {
                        Action = action,
                        Id = ext.Id,
                        ExtensionNumber = ext.Number,
                        FirstName = ext.FirstName,
                        LastName = ext.LastName,
                        MobileNumber = ext.MobileNumber,
                        EmailAddress = ext.Email,
                        IsDnd = ext.DND,
                        QueueStatus = ext.QueueStatus,
                        ChatStatus = ext.ChatStatus,
                        IsRegistered = sessions.Values.Any(s => s.Ext == ext),
                        // the name the user sees: the custom name where one is set
                        CurrentProfile = string.IsNullOrEmpty(profile?.CustomName) ? profile?.Name : profile.CustomName,
                        CurrentProfileInternalName = profile?.Name,
                        CurrentStatus = profile?.CustomMessage,
                    });
                }
                result.Items.Add(group);
            }
            return result;
        }

        /// <summary>
        /// Adds, replaces (by Id) or deletes a phone-book contact and pushes the change to every
        /// session.
        /// </summary>
        IExtensible UpdateContact(RequestUpdateContact update)
        {
            Contact contact = update.NewContact;
            int index = contacts.FindIndex(c => c.Id == contact.Id);
            if (update.Action == ActionType.Deleted)
            {
                if (index < 0)
                    return Ack(false, "No contact " + contact.Id);
                contact = contacts[index];
                contacts.RemoveAt(index);
            }
            else if (index >= 0)
                contacts[index] = contact;
            else
            {
                contact.Id = contacts.Select(c => c.Id ?? 0).DefaultIfEmpty().Max() + 1;
                contacts.Add(contact);
            }
            contact.Action = update.Action;
            foreach (Session s in sessions.Values)
                Push(s, new ResponsePhonebookChanged { Update = contact });
            return Ack(true);
        }

        static ExtensionInfo ToExtensionInfo(MyExtensionInfo ext)
        {
            return new ExtensionInfo
            {
                Action = ActionType.FullUpdate,
                Id = ext.Id,
                Type = DnType.Extension,
                Number = ext.Number,
                FirstName = ext.FirstName,
                LastName = ext.LastName,
                MobileNumber = ext.MobileNumber,
                EmailAddress = ext.Email,
            };
        }

        /// <summary>
        /// Phone-book contacts (and extensions when asked), with an e-mail when asked, whose name,
        /// company, e-mail or number holds the input (SearchBy 1, 007's ContactsSearchType
        /// PHONENUMBERS: a number), from Offset, at most Count of them.
        /// </summary>
        IExtensible Lookup(RequestLookupContact lookup)
        {
            string input = (lookup.Input ?? "").Trim();
            IEnumerable<Contact> all = contacts;
            if (lookup.ExtIncluded == true)
                all = extensions.Select(x => new Contact
                {
                    Action = ActionType.FullUpdate,
                    Id = x.Id,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    ExtensionNumber = x.Number,
                    Number = x.MobileNumber,
                    AddressNumberOrData5 = x.Email,
                    ContactType = ContactType.LocalUser,
                }).Concat(contacts);
            Func<Contact, string[]> numbers = c => new[] { c.Number, c.ExtensionNumber, c.AddressNumberOrData0, c.AddressNumberOrData1, c.AddressNumberOrData2, c.AddressNumberOrData3, c.AddressNumberOrData4 };
            List<Contact> found = all.Where(c => lookup.MustHaveEmail != true || !string.IsNullOrEmpty(c.AddressNumberOrData5))
                .Where(c => (lookup.SearchBy == 1 ? numbers(c) : numbers(c).Concat(new[] { c.FirstName + " " + c.LastName, c.Company, c.AddressNumberOrData5 }))
                .Any(f => f != null && f.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            ResponseLookup result = new ResponseLookup { TotalCount = found.Count };
            result.Entries.AddRange(found.Skip(lookup.Offset ?? 0).Take(lookup.Count ?? found.Count));
            return result;
        }
    }
}
