/*
 * Estimates the offset between the client and server clocks from one request round trip and uses
 * it to convert times in either direction. Refresh records client times around a RequestServerTime
 * call and combines them with the server's own arrival and send stamps. The owning channel calls
 * it when the connected state is reached.
 */
using System;
using System.Net.Http;
using System.Net.Security;
using System.Collections.Concurrent;
using ProtoBuf;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using System.Data.Common;
using DateTime = System.DateTime;

namespace MyPhoneClientChannelNet.PublicAPI
{
    public class TimeSync
    {
        MyPhoneClientChannelImpl owner;

        TimeSpan tsDelta;
        TimeSpan tsTrip;

        internal TimeSync(MyPhoneClientChannelImpl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Before any Refresh the delta is zero, so both conversions return their input.
        /// ToClientTime and ToServerTime undo each other.
        /// </summary>
        public DateTime ToClientTime(DateTime dtServerTime)
        {
            return dtServerTime - tsDelta;
        }

        public DateTime ToServerTime(DateTime dtClientTime)
        {
            return dtClientTime + tsDelta;
        }

        public TimeSpan Delta { get { return tsDelta; } }

        public TimeSpan RoundTrip { get { return tsTrip; } }

        /// <summary>
        /// A null response leaves the previous estimate in place. The millisecond reads throw if
        /// the server omits them.
        /// </summary>
        public void Refresh()
        {
            DateTime sent = DateTime.UtcNow;
            ResponseServerTime response = owner.Request(new RequestServerTime()) as ResponseServerTime;
            if (response == null)
                return;
            DateTime arrived = DateTime.UtcNow;
            // The server sends each stamp with a separate millisecond field, which is added here.
            DateTime arrivedAt = response.ArrivedAtServerLocalUTCtime;
            arrivedAt += TimeSpan.FromMilliseconds(response.ArrivedAtMSecs.Value);
            DateTime sentAt = response.SentAtServerLocalUTCtime;
            sentAt += TimeSpan.FromMilliseconds(response.SentAtMSecs.Value);

            // Averages the two one-way differences, so an even network delay cancels out. Client
            // send 0.000, server arrival 5.100, server send 5.120 and client receipt 0.220 give
            // (5100 + 4900) / 2, a delta of 5000 ms.
            tsDelta = TimeSpan.FromMilliseconds(((arrivedAt - sent).TotalMilliseconds + (sentAt - arrived).TotalMilliseconds) / 2.0);
            // The round trip is the whole client-side wait, server processing included, for
            // example 220 ms above.
            tsTrip = arrived - sent;
        }
    }
}
