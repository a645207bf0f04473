/*
 * Generic counterpart of CallStatusLicensedEvent for EventHandler<T> plug-in events: each added
 * handler goes into all three events, and Fire invokes just one of them, chosen by the first
 * license bit set among 1, 2 and 4 on the current channel. Without a channel or any of those bits,
 * Fire does nothing; an exception from the handlers is logged and does not reach Fire's caller.
 */
using System;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhonePlugins;

namespace _soldeLin.Plugins
{
    /// <summary>
    /// Plug-in events with EventArgs, fired like MyPhoneStatusLicensedEvent: only to the edition
    /// the server licence names.
    /// </summary>
    sealed class LicensedEvent<T> where T : EventArgs
    {
        /// <summary>
        /// The empty starting handlers keep invocation valid before any plug-in subscribes.
        /// </summary>
        private event EventHandler<T> Pro = (a, b) => { };
        private event EventHandler<T> Standard = (a, b) => { };
        private event EventHandler<T> Demo = (a, b) => { };

        public void Add(EventHandler<T> value)
        {
            Pro += value;
            Standard += value;
            Demo += value;
        }

        public void Remove(EventHandler<T> value)
        {
            Pro -= value;
            Standard -= value;
            Demo -= value;
        }


        public void Fire(object sender, T data)
        {
            IMyPhoneClientChannel channel = App.Channel;
            if (channel == null)
                return;

            // Bit 1 is tested first, so a value of 3 fires Demo only.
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
