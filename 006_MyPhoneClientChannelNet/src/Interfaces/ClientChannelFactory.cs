/*
 * Builds channels from server addresses. A list goes straight to the plain ClientChannelImpl, and
 * a single address is first wrapped in a one-item list. The extended MyPhoneClientChannelImpl also
 * keeps track of the user's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MyPhoneClientChannelNet.Implementation;
using MyPhoneClientChannelNet.PublicAPI;


namespace MyPhoneClientChannelNet.Interfaces
{
    public static class ClientChannelFactory
    {
        public static IClientChannel CreateChannel(IEnumerable<Uri> addrs)
        {
            return new ClientChannelImpl(addrs);
        }

        public static IClientChannel CreateChannel(Uri address)
        {
            return new ClientChannelImpl(new List<Uri>() { address });
        }
        public static IMyPhoneClientChannel CreateExtendedChannel(List<Uri> addrs)
        {
            return new MyPhoneClientChannelImpl(addrs);
        }
    }
}
