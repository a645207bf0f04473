/*
 * Sends a status update only to the handlers of one license tier, chosen from
 * App.Channel.LicenseType. Add and Remove attach a handler to all three tiers at once, so each
 * handler runs at most once per Fire, whatever the tier.
 */
using System;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhonePlugins;

namespace _soldeLin.Plugins
{
    sealed class MyPhoneStatusLicensedEvent
    {
        /// <summary>
        /// Each event starts with an empty lambda, so invoking it never hits a null delegate when
        /// nobody has subscribed.
        /// </summary>
        private event MyPhoneStatusHandler Pro = (a, b) => { };
        private event MyPhoneStatusHandler Standard = (a, b) => { };
        private event MyPhoneStatusHandler Demo = (a, b) => { };

        public void Add(MyPhoneStatusHandler value)
        {
            Pro += value;
            Standard += value;
            Demo += value;
        }

        public void Remove(MyPhoneStatusHandler value)
        {
            Pro -= value;
            Standard -= value;
            Demo -= value;
        }


        public void Fire(object sender, MyPhoneStatus data)
        {
            IMyPhoneClientChannel channel = App.Channel;
            // With no channel, no license can be read and nothing is dispatched.
            if (channel == null)
                return;

            // Bits are tested in the order 1, 2, 4 and the first match wins. A LicenseType of 3
            // fires only Demo, 6 fires only Standard, and a value with none of these bits fires
            // nothing.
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

        /// <summary>
        /// Exceptions are logged rather than passed to Fire's caller. A throwing handler still
        /// stops the handlers after it in the same multicast list.
        /// </summary>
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
