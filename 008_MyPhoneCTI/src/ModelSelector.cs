/*
 * Splits a SIP contact string into user, host and port. Also holds CTI command templates split at
 * their %% markers, where the odd-numbered pieces name values filled in when a command is sent.
 */
using System;

namespace MyPhoneCTI
{
    public class SipURI
    {
        public static bool TryParse(string uri_str, out SipURI output)
        {
            string user = string.Empty;
            string host = string.Empty;
            ushort port = 0;
            try
            {
                string uri_pending;
                // A scheme prefix is optional, and a string without one is parsed as it stands; a
                // null string throws here and the catch makes the method return false.
                if (uri_str.StartsWith("sip:"))
                {
                    uri_pending = uri_str.Substring(4);
                }
                else if (uri_str.StartsWith("sips:"))
                {
                    uri_pending = uri_str.Substring(5);
                }
                else
                {
                    uri_pending = uri_str;
                }

                int p = uri_pending.IndexOf('@');
                if (p >= 0)
                {
                    user = uri_pending.Substring(0, p);
                    uri_pending = uri_pending.Substring(p + 1);
                }
                p = uri_pending.IndexOfAny(new char[] { ':', ';', '>' });
                if (p >= 0)
                {
                    host = uri_pending.Substring(0, p);
                    if (uri_pending[p] == ':')
                    {
                        ushort.TryParse(uri_pending.Substring(p + 1).Split(';', '>')[0], out port);
                    }
                }
                else
                {
                    host = uri_pending;
                }
                output = new SipURI(uri_str, user, host, port);
                return true;
            }catch{}
            // else
            output = null;
            return false;
        }

        private SipURI(string uri, string user, string host, ushort port)
        {
            Uri = uri;
            User = user;
            Host = host;
            Port = port;
        }
        public string User { get; private set; }
        public string Host { get; private set; }
        public ushort Port { get; private set; }
        public string Uri { get; private set; }

        public override string ToString()
        {
            return Uri;
        }
    }

    class CTICommand
    {
        internal CTICommand(string def)
        {
            _seq = def.Split(new string[] { "%%" }, StringSplitOptions.None);
        }
        internal string[] _seq;
    }
}
