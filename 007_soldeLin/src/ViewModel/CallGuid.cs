/*
 * Builds an encoded key for a call and can recover the caller's display name from such a key.
 * Create returns null for a null call; otherwise the other party's number and display name (empty
 * becomes "Unknown") are stored, and GuidStr is set to "__SIP__" plus the Base64 of UTF-8
 * "id|name", so id "abc" and name "Bob" encode "abc|Bob". Update(call) rebuilds everything with a
 * fresh random id only when the other party's number has changed. Update(string) swaps in an id
 * taken from the client id and keeps the name. GetDisplayName reverses the encoding.
 */
using System;
using System.Text;
using VCEWindows8Agent;

namespace _soldeLin.ViewModel
{
    public class CallGuid
    {
        private string _otherPartyNumber;
        private string _displayName;
        public string GuidStr { get; private set; }    

        public static CallGuid Create(IVCECall call)
        {
            return null == call ? null : new CallGuid(call);
        }

        private CallGuid(IVCECall call)
        {
            _Init(call.getCallInfo());
        }

        public void Update(IVCECall call)
        {
            var callInfo = call.getCallInfo();
            if (callInfo.otherSIPIDNumber != _otherPartyNumber)
            {
                _Init(callInfo);
            }
        }

        public void Update(string clientId)
        {
            // Keeps at most the last 12 characters: a 20-character id yields its characters 8 to
            // 19, and a shorter id is used whole.
            _GenerateGuidStr(clientId.Substring(Math.Max(0, clientId.Length - 12)));
        }

        private void _Init(VCECallInfo callInfo)
        {           
            _otherPartyNumber = callInfo.otherSIPIDNumber;
            _displayName = callInfo.otherSIPIDDisplayName;
            if (string.IsNullOrEmpty(_displayName)) _displayName = "Unknown";

            // A GUID's default string form is 36 characters, so Substring(24) keeps its final 12
            // hex digits.
            _GenerateGuidStr(Guid.NewGuid().ToString().Substring(24));
        }

        private void _GenerateGuidStr(string guid)
        {
            const string guidKeyPrefix = "__SIP__";
            GuidStr = guidKeyPrefix + Convert.ToBase64String(Encoding.UTF8.GetBytes(guid + "|" + _displayName));
        }

        public static string GetDisplayName(string guidStr)
        {
            const string guidKeyPrefix = "__SIP__";
            if (guidStr == null || !guidStr.StartsWith(guidKeyPrefix)) 
                return "Unknown";

            try
            {
                var it = Encoding.UTF8.GetString(Convert.FromBase64String(guidStr.Substring(guidKeyPrefix.Length)));
                // If no '|' is present, IndexOf returns -1 and the whole decoded text comes back
                // as the name.
                return it.Substring(it.IndexOf('|') + 1);
            }
            catch (Exception e)
            {
                Log.Error("Couldn't parse call guid '{0}': {1}", guidStr, e);
                return "Unknown";
            }
        }
    }
}
