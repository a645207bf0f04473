/*
 * Extension methods that raise a plain or generic event handler only when it has subscribers, so
 * callers need not check for null first.
 */
using System;

namespace MyPhoneClientChannelNet.Implementation
{
    public static class EventHandlerExtensions
    {
        public static void SafeInvoke(this EventHandler evt, object sender, EventArgs e)
        {
            if (evt != null)
                evt(sender, e);
        }

        public static void SafeInvoke<T>(this EventHandler<T> evt, object sender, T e) where T : EventArgs
        {
            if (evt != null)
                evt(sender, e);
        }
    }
}
