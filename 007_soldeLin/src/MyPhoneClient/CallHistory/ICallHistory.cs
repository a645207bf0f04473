/*
 * Declares the call-history view-model contracts. A collection view model exposes a bindable list
 * with add-contact, delete, clear and call commands. A party view model exposes a contact, an
 * unknown-contact flag and a number. Each history record carries its type, colour, start time in
 * UTC, duration, id, a party and a via party.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using _soldeLin.Helpers;
using MyPhone.Notifications;
using CallHistoryType = _soldeLin.Helpers.CallHistoryType;
using DateTime = System.DateTime;
using _soldeLin.ViewModel;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using _soldeLin.Collections;

namespace _soldeLin.MyPhoneClient.CallHistory
{
    public interface ICallHistoryCollectionVM
    {
        ICommand AddContactCommand { get; }
        ICommand DeleteRecordCommand { get; }
        ICommand ClearCommand { get; }
        IList ItemsSource { get; }
        ICommand CallCommand { get; }
    }

    public interface IPartyVM
    {
        PhoneBookContact Contact { get; }
        bool IsContactUnknown { get; }
        string OtherPartyNumber { get; }
    }

    public interface ICallHistoryVM
    {
        ICommand AddContactCommand { get; }
        SolidColorBrush CallColor { get; }
        CallHistoryType CallType { get; }
        ICommand DeleteCallHistoryRecordCommand { get; }
        TimeSpan Duration { get; }
        int Id { get; }
        /// <summary>
        /// Party and ViaParty are typed as the concrete PartyVM class, not IPartyVM, so
        /// implementations must supply that class.
        /// </summary>
        PartyVM Party { get; }
        DateTime StartTimeUTC { get; }
        PartyVM ViaParty { get; }
        ICommand ShowOperationsCommand { get; }
    }
}
