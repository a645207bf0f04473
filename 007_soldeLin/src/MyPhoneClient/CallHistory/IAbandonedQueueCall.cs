/*
 * Read-only view of an abandoned queue call for display: contact, numbers, queue, start time,
 * duration as text, brush, tooltip and a manager flag. SetDealStatus is its only mutating member,
 * since DealStatus has no setter.
 */
using System;
using System.Windows.Media;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.CallHistory
{
    public interface IAbandonedQueueCall
    {
        SolidColorBrush CallColor { get; }

        String CallHistoryToolTip { get; }

        PhoneBookContact Contact { get; }

        QueueCallDealStatus DealStatus { get; }

        String DisplayNumber { get; }

        String Duration { get; }

        Int32 Id { get; }

        Boolean IsManager { get; }

        String Number { get; }

        String QueueDisplayName { get; }

        String QueueNumber { get; }

        DateTime StartTime { get; }

        void SetDealStatus(QueueCallDealStatus dealStatus);
    }
}
