// Stand-in for the web-meeting server (not available here): the phone server's
// ResponseSystemParameters.WebMeetingURI points at /webmeeting/ on this stand-in, where each POST
// (form fields, or multipart when it carries a document) names its operation in "method" and the
// user in "login" (the extension's e-mail) and "password" (its web-meeting MD5 password). The
// reply is the XML <reply> that 007's WebMeetingOperations reads, <error> when the operation
// fails. Meetings (parameters, participants and their keys, documents) are kept in memory; no
// invitation e-mail is sent, an invitation is answered as done.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace PhoneServer
{
    public partial class Server
    {
        class Meeting
        {
            public string MasterKey, Owner;
            public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();
            // email, name, key; the organizer's key is the master key
            public readonly List<string[]> Participants = new List<string[]>();
            // hashname, filename, datetime, size
            public readonly List<string[]> Documents = new List<string[]>();
        }

        readonly List<Meeting> meetings = new List<Meeting>();

        void ServeWebMeeting(HttpListenerContext ctx, byte[] body)
        {
            XElement reply;
            lock (state)
            {
                try
                {
                    reply = WebMeetingReply(Form(ctx.Request.ContentType, body));
                }
                catch (Exception ex)
                {
                    reply = new XElement("reply", new XElement("error", ex.Message));
                }
            }
            byte[] data = Encoding.UTF8.GetBytes(reply.ToString());
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The posted fields; a document's field holds "filename|size".
        /// </summary>
        static Dictionary<string, string> Form(string contentType, byte[] body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string boundary = contentType != null && contentType.Contains("boundary=") ? contentType.Substring(contentType.IndexOf("boundary=") + 9) : null;
            if (boundary == null)
            {
                foreach (string[] pair in Encoding.ASCII.GetString(body).Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2))
                    form[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1]);
                return form;
            }
            // Latin-1 keeps one char per byte, so a document's size is its length
            Encoding latin1 = Encoding.GetEncoding(28591);
            foreach (string part in latin1.GetString(body).Split(new[] { "--" + boundary }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n");
                if (split < 0)
                    continue;
                string head = part.Substring(0, split), content = part.Substring(split + 4);
                content = content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content;
                Func<string, string> field = n => head.Contains(n + "=\"") ? head.Substring(head.IndexOf(n + "=\"") + n.Length + 2).Split('"')[0] : null;
                string file = field("filename");
                form[field("name")] = file != null ? file + "|" + content.Length : Encoding.UTF8.GetString(latin1.GetBytes(content));
            }
            return form;
        }

        static string Value(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : null;
        }

        static XElement Reply(params object[] content)
        {
            return new XElement("reply", content, new XElement("result", 1));
        }

        static XElement List(string name, string item, string[] fields, IEnumerable<string[]> rows)
        {
            return new XElement(name, rows.Select(r => new XElement(item, fields.Select((f, i) => new XElement(f, r[i])))));
        }

        /// <summary>yyyyMMddHHmmss (as posted, UTC) to the ISO time the replies carry.</summary>
        static string Iso(string posted)
        {
            return DateTime.ParseExact(posted, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        XElement WebMeetingReply(Dictionary<string, string> form)
        {
            string method = Value(form, "method"), login = Value(form, "login");
            if (!extensions.Any(x => x.Email == login && x.WebMeetingMD5Password == Value(form, "password")))
                return new XElement("reply", new XElement("error", "Wrong login or password"));
            if (method == "getmeetinglist")
                return Reply(new XElement("meetings", meetings.Where(m => m.Owner == (Value(form, "userid") ?? login)).Select(m => new XElement("meeting",
                    new XElement("masterkey", m.MasterKey), new[] { "meetingstart", "meetingduration", "meetingtitle" }.Select(n => new XElement(n, Value(m.Parameters, n)))))));
            if (method == "maxfilesize")
                return Reply(new XElement("maxfilesize", (long)pbx.Attribute("webMeetingMaxFileSize")));
            if (method == "createmasterKey")
            {
                Meeting created = new Meeting { MasterKey = Guid.NewGuid().ToString("N"), Owner = login };
                created.Parameters["meetingstart"] = Iso(Value(form, "startdate"));
                created.Parameters["meetingduration"] = Value(form, "duration");
                created.Parameters["meetingtitle"] = Value(form, "title");
                created.Parameters["webrtc"] = Value(form, "webrtc");
                created.Parameters["language"] = Value(form, "language");
                created.Participants.Add(new[] { login, Value(form, "username"), created.MasterKey });
                meetings.Add(created);
                return Reply(new XElement("masterkey", created.MasterKey));
            }
            XElement request = method == "createkey" ? XElement.Parse(Value(form, "request")) : null;
            string masterKey = request != null ? (string)request.Element("parameters").Element("masterkey") : Value(form, "masterkey");
            string[] keys = (Value(form, "key") ?? "").Split('|');
            // an invitation of new participants names only their keys
            Meeting meeting = meetings.FirstOrDefault(m => m.Owner == login && (m.MasterKey == masterKey || masterKey == null && m.Participants.Any(p => keys.Contains(p[2]))));
            if (meeting == null)
                return new XElement("reply", new XElement("error", "No meeting " + masterKey));
            switch (method)
            {
                case "getparameters":
                    return Reply(new XElement("parameters", meeting.Parameters.Select(p => new XElement(p.Key, p.Value))));
                case "setparameters":
                    foreach (KeyValuePair<string, string> p in form.Where(p => !new[] { "method", "login", "password", "container", "masterkey" }.Contains(p.Key)))
                        meeting.Parameters[p.Key] = p.Key == "meetingstart" ? Iso(p.Value) : p.Value;
                    return Reply();
                case "retrieveparticipants":
                    return Reply(List("participants", "participant", new[] { "email", "name", "key" }, meeting.Participants));
                case "createkey":
                    List<string[]> added = request.Element("parameters").Elements("participant")
                        .Select(p => new[] { (string)p.Element("email"), (string)p.Element("name"), Guid.NewGuid().ToString("N") }).ToList();
                    meeting.Participants.AddRange(added);
                    return Reply(List("participants", "participant", new[] { "email", "name", "key" }, added));
                case "deletekey":
                case "disablekey":
                    // the master key disables the whole meeting
                    if (keys.Contains(meeting.MasterKey))
                        meetings.Remove(meeting);
                    meeting.Participants.RemoveAll(p => keys.Contains(p[2]));
                    return Reply();
                case "meetingfilelist":
                    return Reply(List("documents", "document", new[] { "hashname", "filename", "datetime", "size" }, meeting.Documents));
                case "uploadfile":
                    string[] file = Value(form, "file").Split('|');
                    meeting.Documents.Add(new[] { Guid.NewGuid().ToString("N"), file[0], DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"), file[1] });
                    return Reply();
                case "removefile":
                    meeting.Documents.RemoveAll(d => d[0] == Value(form, "hashname"));
                    return Reply();
                case "sendmeetinginvite":
                    // no e-mail is sent: each invitee (of the keys, else all but the organizer) is reported invited
                    return Reply(meeting.Participants.Where(p => masterKey != null ? p[2] != meeting.MasterKey : keys.Contains(p[2]))
                        .Select(p => new XElement("invite", new XElement("email", p[0]), new XElement("key", p[2]), new XElement("result", 1))));
            }
            return new XElement("reply", new XElement("error", "The stand-in does not serve " + method));
        }
    }
}
