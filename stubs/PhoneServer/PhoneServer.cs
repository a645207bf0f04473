// Stand-in for the phone server (a PBX, not available here): answers the client channel of
// 006_MyPhoneClientChannelNet over HTTP on 127.0.0.1. POST carries one request and its reply,
// a GET with the session header stays open and carries the pushes, each framed as a 4-byte
// big-endian length and a GenericMessage (length 0 is a keepalive). State (extensions with
// their profiles, groups, phone-book contacts) starts from PhoneServer.data.xml and changes
// with what the clients send; chat conversations and their messages are kept as they are sent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using MyPhone.Notifications;
using ProtoBuf;

namespace PhoneServer
{
    public class Server : IDisposable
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
        readonly XElement pbx;

        /// <summary>Interval of the keepalive frames on the notification connection (ms).</summary>
        public int Keepalive { get; set; }

        public Server(string dataFile)
        {
            pbx = XElement.Load(dataFile);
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
                    QueueStatus = false,
                    ChatStatus = ChatStatusType.Online,
                    MyProfiles = new ForwardingProfiles { Action = ActionType.FullUpdate },
                    MyGroups = new GroupIds { Action = ActionType.FullUpdate },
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
                    ContactType = ContactType.CompanyPhonebook,
                });
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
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
                        return Ack(true);
                    case RequestMyInfo _:
                        Push(session, Serializer.DeepClone(session.Ext));
                        Push(session, LocalGroups(session.Ext, ActionType.FullUpdate, null));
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
                        if (get.Type == null || get.Type == DnType.Extension)
                            list.Items.AddRange(extensions.Select(ToExtensionInfo));
                        return list;
                    case RequestGetSystemParameters _:
                        return new ResponseSystemParameters
                        {
                            VmailDialCode = (string)pbx.Attribute("vmailDialCode"),
                            IntercomDialCode = (string)pbx.Attribute("intercomDialCode"),
                            ChatIsEnabled = true,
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
                        int id = schedules.Select(x => x.Id ?? 0).DefaultIfEmpty().Max() + 1;
                        return new RequestUpsertScheduledConference
                        {
                            Id = id,
                            ConferencePIN = (100000 + id).ToString(),
                            Moderators = session.Ext.Number,
                            ExternalNumberOfConference = (string)pbx.Attribute("conferenceNumber"),
                        };
                    case RequestUpsertScheduledConference upsert:
                        schedules.RemoveAll(x => x.Id == upsert.Id);
                        if (upsert.DeleteSchedule != true)
                            schedules.Add(upsert);
                        return Ack(true);
                    case RequestCreateConversation create:
                        Conversation chat = create.IdConversation != null ? Mine(session, create.IdConversation) : ConversationOf(session, create.Party.Split(','));
                        if (chat == null)
                            return Ack(false, "No conversation " + create.IdConversation);
                        return new ResponseConversationInfo { Conversation = new ChatPartyInfo { IdConversation = chat.Id, Party = string.Join(",", chat.Parties) } };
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
                conversations.Add(chat = new Conversation { Id = conversations.Count + 1, Parties = parties });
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
                Id = conversations.Sum(c => c.Messages.Count) + 1,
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
            ResponseMyMessages push = new ResponseMyMessages();
            push.Messages.Add(message);
            foreach (Session s in sessions.Values.Where(x => chat.Parties.Contains(x.Ext.Number)))
                Push(s, push);
            return Ack(true);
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
            sessions[session.Id] = session;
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
                ext.QueueStatus = upd.QueueStatus = change.QueueStatus;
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
                Groups member = LocalGroups(s.Ext, ActionType.Updated, ext);
                if (member.Items.Count > 0)
                    Push(s, member);
            }
            return Ack(true);
        }

        /// <summary>
        /// The groups the viewer belongs to; with only set, just those holding that member, with
        /// that member alone.
        /// </summary>
        Groups LocalGroups(MyExtensionInfo viewer, ActionType action, MyExtensionInfo only)
        {
            Groups result = new Groups { Action = action, FromLocalPbx = true };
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
                        CurrentProfile = profile?.Name,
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
        /// Phone-book contacts (and extensions when asked) whose name, company or number holds
        /// the input, from Offset, at most Count of them.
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
                    ContactType = ContactType.LocalUser,
                }).Concat(contacts);
            List<Contact> found = all.Where(c => new[] { c.FirstName + " " + c.LastName, c.Company, c.Number, c.ExtensionNumber }
                .Any(f => f != null && f.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            ResponseLookup result = new ResponseLookup { TotalCount = found.Count };
            result.Entries.AddRange(found.Skip(lookup.Offset ?? 0).Take(lookup.Count ?? found.Count));
            return result;
        }
    }
}
