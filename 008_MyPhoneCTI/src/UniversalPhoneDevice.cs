/*
 * Drives a desk phone by sending HTTP GET requests built from command templates in the device
 * definitions document. Init parses the registration contact and finds the first supported model
 * whose ua text appears in the user agent; LoadByModel then fills one template per action and per
 * dial key from that model's profile. Each public action sends its template through DoCommand, or
 * does nothing when the profile defines none, and GetSupportedCTICommands reports the same null
 * checks as flags. Username and Password feed both the template tags and a Basic authorization
 * header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MyPhone.Notifications;
using System.Xml;
using System.Net;

namespace MyPhoneCTI
{
    // Phone device controlled by HTTP commands taken from the device definitions XML.
    class UniversalPhoneDevice : PhoneDevice
    {
        public void AttendantTransfer(string number)
        {
            // Each action method does nothing when its template was not loaded; the number is
            // substituted wherever the template holds a dialled_number tag.
            if (_attxfer_cmd == null)
                return;
            DoCommand(_attxfer_cmd, number);
        }
        public void FinalizeTransfer()
        {
            if (_f_xfer_cmd == null)
                return;
            // An empty string is passed, so a dialled_number tag in this template would add
            // nothing.
            DoCommand(_f_xfer_cmd, "");
        }


        public void BlindTransfer(string number)
        {
            if (_bxfer_cmd == null)
                return;
            DoCommand(_bxfer_cmd, number);
        }

        public void TransferCmd()
        {
            if (_transfer_cmd == null)
                return;
            DoCommand(_transfer_cmd, "");
        }

        // Send key command to phone device.
        public bool PressDialKey(char key)
        {
            CTICommand cmd = null;
            // Only keys defined in the profile have entries, drawn from '0' to '9', '*' and '#'.
            // Any other key, or a key the profile leaves out, returns false without sending
            // anything.
            if (_dtmf_cmds.TryGetValue(key, out cmd) && (cmd != null))
            {
                // No number is passed for a dial key; the key is identified by which template is
                // sent.
                DoCommand(cmd, null);
                return true;
            }
            return false;
        }

        private bool _supported_model;

        /// <summary>
        /// Property is true if the phone's user agent matches a supported model.
        /// </summary>
        public bool IsModelSupported { get { return _supported_model; } }

        public string[] GetSupportedFunctions()
        {
            // A copy is returned, so callers cannot change the stored list.
            return _supp_funcs.ToArray();
        }


        public CTISupportedCommands GetSupportedCTICommands()
        {
            // Each flag is set exactly when its template was loaded, so the result matches which
            // action methods will send a request. Example: a profile defining only make_call and
            // answer_call yields MakeCall | Answer, value 6.
            CTISupportedCommands sup = CTISupportedCommands.None;
            if (_speaker_onoff_cmd != null)
                sup |= CTISupportedCommands.SpeakerOnOff;
            if (_make_call_cmd != null)
                sup |= CTISupportedCommands.MakeCall;
            if (_answer_cmd != null)
                sup |= CTISupportedCommands.Answer;
            if (_reject_cmd != null)
                sup |= CTISupportedCommands.Reject;
            if (_bxfer_cmd != null)
                sup |= CTISupportedCommands.BXfer;
            if (_hold_cmd != null)
                sup |= CTISupportedCommands.Hold;
            if (_mute_cmd != null)
                sup |= CTISupportedCommands.Mute;
            if (_transfer_cmd != null)
                sup |= CTISupportedCommands.Transfer;
            if (_attxfer_cmd != null)
                sup |= CTISupportedCommands.AttendantTransfer;
            if (_f_xfer_cmd != null)
                sup |= CTISupportedCommands.FinalizeTransfer;

            return sup;
        }

        public void Reset()
        {
            // Clearing the contact also lets a later Init parse a registration again, since Init
            // skips its work while a contact is set.
            _make_call_cmd = null;
            _bxfer_cmd = null;
            _answer_cmd = null;
            _reject_cmd = null;
            _speaker_onoff_cmd = null;
            _hold_cmd = null;
            _mute_cmd = null;
            _transfer_cmd = null;
            _attxfer_cmd = null;
            _f_xfer_cmd = null;
            _dtmf_cmds.Clear();

            _supported_model = false;
            _supp_funcs.Clear();
            _contact = null;
        }

        private SipURI _contact;
        public SipURI Contact { get { return _contact; } }


        // Performs a commands from sequenced case.
        private void DoCommand(CTICommand cmd, string dialled_str)
        {
            // Process command list, replace tag as desired.
            string req_str = "";
            for (int i = 0; i < cmd._seq.Length; ++i)
            {
                if ((i & 1) == 0)
                    req_str += cmd._seq[i];
                else
                {
                    switch (cmd._seq[i])
                    {
                        case "desktopphone_ipaddress":
                            // If the contact host is not a recognisable host name or IP address,
                            // no request is sent at all.
                            if (Uri.CheckHostName(_contact.Host) == UriHostNameType.Unknown)
                                return;
                            req_str += _contact.Host;
                            break;
                        case "deskphone_useraccount":
                            // Credentials are percent-encoded so that characters such as '@' or
                            // ':' do not break the URL.
                            req_str += Uri.EscapeDataString(_cred_username);
                            break;
                        case "deskphone_password":
                            req_str += Uri.EscapeDataString(_cred_password);
                            break;
                        case "dialled_number":
                            req_str += TokenizeDial(dialled_str);
                            break;
                    }
                }
            }
            System.Net.HttpWebRequest web_req = null;
            try
            {
                // This path is designed around GET request to IP phone.
                web_req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(req_str);

                // The header is added when either credential is non-empty, and it holds the Base64
                // of "username:password".
                if (!(string.IsNullOrEmpty(_cred_username) && string.IsNullOrEmpty(_cred_password)))
                {
                    string auth_hdr = _cred_username + ":" + _cred_password;
                    web_req.Headers["Authorization"] =
                        System.String.Concat("Basic ",
                        System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(auth_hdr)));
                }
                // Caching is disabled so that every repeated command actually reaches the phone.
                web_req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                // The request waits at most 3000 ms.
                web_req.Timeout = 3000;
                // GetResponse throws on a timeout or an HTTP error status. The catch below then
                // ends the method quietly, so callers get no result either way.
                HttpWebResponse web_rsp = (HttpWebResponse)web_req.GetResponse();
                if (web_rsp != null)
                    // Do not want to read the stream but want to make sure it's closed once semantics are done
                    web_rsp.GetResponseStream().Close();
            }
            catch (System.Exception)
            {
            }
        }
        // Special case which requires the dialled string be delimited by the token delimiter.
        private string TokenizeDial(string dialled_str)
        {
            // Each character is encoded on its own and followed by the delimiter, so "5#" with ";"
            // becomes "5;%23;", ending with a delimiter.
            string ret_str = "";
            for (int i = 0; i < dialled_str.Length; ++i)
            {
                ret_str += Uri.EscapeDataString(dialled_str[i].ToString());
                ret_str += _token_delim;
            }
            return ret_str;
        }

        #region PhoneDevice implementation
        public void Answer()
        {
            if (_answer_cmd == null)
                return;
            DoCommand(_answer_cmd, "");
        }
        public void Reject()
        {
            if (_reject_cmd == null)
                return;
            DoCommand(_reject_cmd, "");
        }
        public void SpeakerOnOff()
        {
            if (_speaker_onoff_cmd == null)
                return;
            DoCommand(_speaker_onoff_cmd, "");
        }
        public void Hold()
        {
            if (_hold_cmd == null)
                return;
            DoCommand(_hold_cmd, "");
        }
        public void Mute()
        {
            if (_mute_cmd == null)
                return;
            DoCommand(_mute_cmd, "");
        }
        public void MakeCall(string number)
        {
            if (_make_call_cmd == null)
                return;
            DoCommand(_make_call_cmd, number);
        }
        #endregion //PhoneDevice implementation

        #region Command field initialization
        CTICommand _make_call_cmd;
        CTICommand _bxfer_cmd;
        CTICommand _answer_cmd;
        CTICommand _reject_cmd;
        CTICommand _speaker_onoff_cmd;
        CTICommand _hold_cmd;
        CTICommand _mute_cmd;
        CTICommand _transfer_cmd;
        CTICommand _attxfer_cmd;
        CTICommand _f_xfer_cmd;
        /// <summary>
        /// Keyed by dial key character; a capacity of 12 fits '0' to '9', '*' and '#'.
        /// </summary>
        private Dictionary<char, CTICommand> _dtmf_cmds = new Dictionary<char, CTICommand>(12);
        #endregion //Command field initialization

        /// <summary>
        /// This separator is placed after each dialled character; a delim attribute in the profile
        /// replaces it.
        /// </summary>
        private string _token_delim = ";";

        #region Supported function management

        private List<string> _supp_funcs = new List<string>();

        #endregion Supported function management

        #region Credential Information
        /// <summary>
        /// Set by Init and read only by ToString.
        /// </summary>
        private string _user_agent = "";

        private string _cred_username = "";
        private string _cred_password = "";

        /// <summary>
        /// These can be set before or after Init, because DoCommand reads the current values at
        /// each send.
        /// </summary>
        public string Username
        {
            get { return _cred_username; }
            set { _cred_username = value; }
        }
        public string Password
        {
            get { return _cred_password; }
            set { _cred_password = value; }
        }
        #endregion Credential Information

        internal bool Init(XmlDocument defs, MyPhone.Notifications.Registration reg)
        {
            // Without definitions or a registration nothing is loaded, and the device reports no
            // commands.
            if (defs == null || reg == null)
                return false;
            // The work runs only while no contact is set. Once a contact has been parsed, later
            // calls return true without reloading, even if the first call found no model.
            if (_contact == null)
            {
                try
                {
                    _user_agent = reg.UserAgent;
                    // A contact that fails to parse leaves _contact null, so a later call tries
                    // again.
                    if (!SipURI.TryParse(reg.Contact, out _contact))
                        return false;

                    foreach (XmlNode ua_node in defs.SelectNodes("/doc/profile/supportedmodels/ua"))
                    {
                        // Matching is by substring and in document order. The first ua whose text
                        // appears anywhere in the user agent selects its profile, so a short ua
                        // text placed early wins over a longer one placed later.
                        if (reg.UserAgent.Contains(ua_node.InnerText))
                        {
                            return LoadByModel(ua_node, reg);
                        }
                    }
                    // no support for this model
                    _supported_model = false;
                }
                catch (System.Exception)
                {
                }
                // This is reached when no model matched or something threw, and in either case the
                // device has no commands.
                return false;
            }//if _contact null
            return true;
        }//Init()

        private static bool isIPLocal(string ipaddress)
        {
            IPAddress addr;
            // Only IPv4 literals qualify; host names and IPv6 addresses return false.
            if (!IPAddress.TryParse(ipaddress, out addr) || addr.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                return false;
            string[] splitValues = addr.ToString().Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            int[] ipBytesToCheck = { int.Parse(splitValues[0]), int.Parse(splitValues[1]), int.Parse(splitValues[2]), int.Parse(splitValues[3]) };
            if (ipBytesToCheck[0] == 10 || ipBytesToCheck[0] == 192 && ipBytesToCheck[1] == 168 || ipBytesToCheck[0] == 172 && ipBytesToCheck[1] >= 16 && ipBytesToCheck[1] <= 31)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the supported functions and CTI commands of the matched model.
        /// </summary>
        /// <param name="ua_node">The matching ua node of the definitions document.</param>
        /// <returns>True if the model definition was loaded.</returns>
        private bool LoadByModel(XmlNode ua_node, MyPhone.Notifications.Registration reg)
        {

            // IsModelSupported depends on the contact host being a private IPv4 address, not on
            // the model match alone; the commands load either way.
            _supported_model = isIPLocal(_contact.Host);

            try
            {
                //Current node is ua node
                //We will select supportedfunctions & cticommands.
                var profile_node = ua_node.ParentNode.ParentNode;

                // Load SUPPORTEDFUNCTIONS into function container
                var supp_func_nodes = profile_node.SelectNodes("supportedfunctions/supported");
                {
                    // The ua node sits under supportedmodels inside profile, so the two ParentNode
                    // steps above reach the profile whose functions and commands are read here.
                    _supp_funcs.Clear();
                    foreach (XmlNode sf_node in supp_func_nodes)
                        _supp_funcs.Add(sf_node.InnerText);
                }

                // Load SPECIFIC COMMAND DEFINITIONS into descriptors.
                XmlNode cmd_node;
                // Each action is looked up by the value attribute of its option, and the option's
                // text is the template. An action with no option keeps its current template, which
                // is null after construction or Reset.
                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"make_call\"]");
                if (cmd_node != null)
                    _make_call_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"answer_call\"]");
                if (cmd_node != null)
                    _answer_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"reject\"]");
                if (cmd_node != null)
                    _reject_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"speaker\"]");
                if (cmd_node != null)
                    _speaker_onoff_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"mute\"]");
                if (cmd_node != null)
                    _mute_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"hold\"]");
                if (cmd_node != null)
                    _hold_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"bxfer\"]");
                if (cmd_node != null)
                    _bxfer_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"transfer\"]");
                if (cmd_node != null)
                    _transfer_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"attxfer\"]");
                if (cmd_node != null)
                    _attxfer_cmd = new CTICommand(cmd_node.InnerText);

                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"f_xfer\"]");
                if (cmd_node != null)
                    _f_xfer_cmd = new CTICommand(cmd_node.InnerText);


                // Deal with delimiter...
                cmd_node = profile_node.SelectSingleNode("cticommands/@delim");
                // The delimiter comes from an attribute of cticommands rather than from an option.
                if (cmd_node != null)
                    _token_delim = cmd_node.InnerText;


                // Load each Dialkey command 0
                for (char key = '0'; key <= '9'; ++key)
                {
                    // Example: key '7' looks for the option whose value is "send_dtmf_7".
                    string cmd_key = string.Format("cticommands/option[@value=\"send_dtmf_{0}\"]", key);
                    cmd_node = profile_node.SelectSingleNode(cmd_key);
                    // Add throws if the key already exists, as on a second load without Reset. The
                    // catch then makes the method return false, and whatever was loaded before the
                    // throw is kept.
                    if (cmd_node != null)
                        _dtmf_cmds.Add(key, new CTICommand(cmd_node.InnerText));
                }
                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"send_dtmf_*\"]");
                if (cmd_node != null)
                    _dtmf_cmds.Add('*', new CTICommand(cmd_node.InnerText));
                cmd_node = profile_node.SelectSingleNode("cticommands/option[@value=\"send_dtmf_#\"]");
                if (cmd_node != null)
                    _dtmf_cmds.Add('#', new CTICommand(cmd_node.InnerText));

                // Returns true even when the profile defines no commands at all.
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }//LoadByModel()

        public override string ToString()
        {
            // Formats the user agent followed by "user @ host" taken from the contact.
            return _user_agent + " " + _contact.User + " @ " + _contact.Host;
        }

    }//end UniversalPhoneDevice class
}//end MyPhoneCTI namespace
