/*
 * Keeps a local copy of the phone book in a ContactsStorage and answers lookups from that copy
 * only. When a channel that cannot search contacts is attached, LoadData fetches company and
 * bridge contacts in one request and refills the storage. The service then listens to the
 * channel's server events so that each phone book change is applied through ApplyUpdate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhoneClientChannelNet.Interfaces;
using ProtoBuf;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Contacts
{
    public class ContactsListService
    {
        private IMyPhoneClientChannel channel;
        private ContactsStorage storage = new ContactsStorage();

        public ContactsListService(IMyPhoneClientChannel channel)
        {
            this.channel = channel;
        }

        public async void SetMyphoneChannel(IMyPhoneClientChannel channel)
        {
            // Detaching first stops events from the previous channel from reaching the storage
            // that is about to be refilled.
            if (this.channel != null)
            {
                this.channel.ServerEvent -= Channel_ServerEvent;
                storage.Clear();
            }

            if (!channel.CanSearchContacts)
            {
                this.channel = channel;
                await LoadData();
                // Subscribing only after the initial load means incremental updates land on a
                // complete list rather than one that LoadData later clears.
                channel.ServerEvent += Channel_ServerEvent;
            }
        }

        public async Task LoadData()
        {
            try
            {
                ResponseLookup result = 
                    await channel.RequestAsync(new RequestLookupContact()
                    {
                        SearchCompany = true,
                        SearchBridge = true
                    }) as ResponseLookup;

                // Clearing only after the response arrives means a failed request leaves the
                // existing contacts in place.
                storage.Clear();
                foreach (var entry in result.Entries)
                    ApplyUpdate(entry);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot preload contacts - " + ex.Message);
                Log.Exception(ex);
            }
        }

        public Task<IEnumerable<PhoneBookContact>> MakeRequest(RequestLookupContact request) 
        {
            return Task.FromResult(storage.MakeRequest(request));
        }

        private void ApplyUpdate(Contact contact)
        {
            switch (contact.Action)
            {
                case ActionType.Inserted:
                    var c = new PhoneBookContact(contact);
                    storage.Add(c);
                    break;

                case ActionType.Updated:
                    storage.Update(contact);
                    break;

                case ActionType.Deleted:
                    storage.Remove(contact.Id.Value);
                    break;
            }
        }

        /// <summary>
        /// Only phone book change messages are applied; any other server message is ignored.
        /// </summary>
        private void Channel_ServerEvent(object sender, IExtensible message)
        {
            var response = message as ResponsePhonebookChanged;
            if (response != null)
                ApplyUpdate(response.Update);
        }
    }
}
