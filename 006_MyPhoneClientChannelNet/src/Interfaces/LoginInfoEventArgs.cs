/*
 * Event data for a login result: the LoginInfo, and whether the PBX is supported, which defaults
 * to true when the caller leaves it out.
 */
using System;
using MyPhone.Notifications;

namespace MyPhoneClientChannelNet.Interfaces
{
    public class LoginInfoEventArgs: EventArgs
    {
        public LoginInfo Info { get; private set; }

        public bool IsPbxSupported { get; private set; }

        public LoginInfoEventArgs(LoginInfo _info, bool isPbxSupported = true)
        {
            this.Info = _info;
            this.IsPbxSupported = isPbxSupported;
        }
    }
}
