/*
 * Holds plug-in call-status handlers and fires them by the license bits of the current channel.
 * Add and Remove put each handler into all three events, so the bit found first (1, then 2, then
 * 4) only picks which list to invoke, and each handler runs once. With no channel or none of these
 * bits set, nothing fires.
 */
using System;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhonePlugins;

namespace _soldeLin.Plugins
{
    /// <summary>
    /// Call status events for plug-ins, fired like MyPhoneStatusLicensedEvent: only to the edition
    /// the server licence names.
    /// </summary>
    sealed class CallStatusLicensedEvent
    {
        /// <summary>
        /// The empty starting handlers let an event be invoked with no plug-in attached.
        /// </summary>
        private event CallInfoHandler Pro = (a, b) => { };
        private event CallInfoHandler Standard = (a, b) => { };
        private event CallInfoHandler Demo = (a, b) => { };

        public void Add(CallInfoHandler value)
        {
            Pro += value;
            Standard += value;
            Demo += value;
        }

        public void Remove(CallInfoHandler value)
        {
            Pro -= value;
            Standard -= value;
            Demo -= value;
        }


        public void Fire(object sender, CallStatus data)
        {
            IMyPhoneClientChannel channel = App.Channel;
            if (channel == null)
                return;

            // A LicenseType of 6 has bit 1 clear and bit 2 set, so Standard fires and Pro is never
            // checked.
            if ((channel.LicenseType & 1) == 1)
            {
                Call(() => Demo(sender, data));
            }
            else if ((channel.LicenseType & 2) == 2)
            {
                Call(() => Standard(sender, data));
            }
            else if ((channel.LicenseType & 4) == 4)
            {
                Call(() => Pro(sender, data));
            }
        }

        private void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Log.Error("Plugin method caused exception: " + ex);
            }
        }
    }
}
