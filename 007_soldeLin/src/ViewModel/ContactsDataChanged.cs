/*
 * Keeps the phone-book contacts view model in step with server notifications through one shared
 * instance. The constructor obtains the shared paging manager and the phone-book service.
 * ProcessNotification handles extension-change messages of extension type and phone-book-change
 * messages. When a message carries an Update, it deletes or upserts that single contact in
 * PhoneBookContactVM and clears the service cache. Without an Update, it clears everything and
 * asks for a reload.
 */
using System;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Services;
using _soldeLin.Services.Paging;
using _soldeLin.Services.PhoneBook;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;

namespace _soldeLin.ViewModel
{
    public class ContactsDataChanged : IDataChanged
    {
        /// <summary>
        /// Initializing this static field runs the private constructor, which in turn assigns the
        /// static m_manager through GetManager.
        /// </summary>
        public static readonly ContactsDataChanged Instance = new ContactsDataChanged();

        private static PagingManager<PhoneBookContact> m_manager;
        private readonly PhoneBookService m_service;

        private ContactsDataChanged()
        {
            m_manager = GetManager();
            m_service = App.GetServices().GetPhoneBookService();
        }
        
        /// <summary>
        /// Failures are logged rather than rethrown, so a failed clear does not stop the reload
        /// that ProcessNotification starts next.
        /// </summary>
        public void Clear()
        {
            try
            {
                PhoneBookContactVM.Instance.Clear();
                m_service.ClearCache();
            }
            catch (Exception e)
            {
                Log.Error("Error occurred when clearing contacts data");
                Log.Exception(e);
            }
        }
        
        /// <summary>
        /// async void: callers such as ProcessNotification carry on without waiting, and the reload
        /// runs only while the contacts view is shown.
        /// </summary>
        public async void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            if (App.GetMainWindow().IsControlInView(ControlInView.PhoneBookContacts))
            {
                await m_manager.Reload();
            } 
        }

        /// <summary>
        /// Ignores a null contact or one lacking Id or ContactType, since both are passed to locate
        /// the entry; the cache is cleared only when a deletion is made.
        /// </summary>
        private void DeleteContact(Contact contact)
        {
            if (contact != null)
            {
                if (contact.Id.HasValue)
                {
                    if (contact.ContactType.HasValue)
                    {
                        PhoneBookContactVM.Instance.DeleteContact(contact.Id.Value, contact.ContactType.Value);
                        m_service.ClearCache();
                    } 
                }
            }
        }

        /// <summary>
        /// Covers both insert and update, and the cache is cleared after the view-model change.
        /// </summary>
        private void UpdateContact(Contact contact)
        {
            PhoneBookContactVM.Instance.UpdateContact(new PhoneBookContact(contact));
            m_service.ClearCache();
        }

        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
            if (message is ResponseExtensionsChanged)
            {
                var updateMsg = (ResponseExtensionsChanged) message;

                if (updateMsg.Type == DnType.Extension)
                {
                    if (updateMsg.Update != null)
                    {
                        switch (updateMsg.Update.Action)
                        {
                            case ActionType.Deleted:
                                DeleteContact(updateMsg.Update);
                                break;

                            case ActionType.Inserted:
                            case ActionType.Updated:
                                UpdateContact(updateMsg.Update);
                                break;
                        }
                    }
                    else
                    {
                        Clear(); // Recreate contact list
                        LoadDataFromChannel(App.Channel);
                    }
                }
            }

            // Not an else: each message is checked against both types independently.
            if (message is ResponsePhonebookChanged)
            {
                var updateMsg = message as ResponsePhonebookChanged;

                if (updateMsg.Update != null)
                {
                    switch (updateMsg.Update.Action)
                    {
                        // NoUpdates returns at once, and any other action not listed falls through
                        // the switch without effect.
                        case ActionType.NoUpdates:
                            return;

                        case ActionType.Deleted:
                            DeleteContact(updateMsg.Update);
                            break;

                        case ActionType.Inserted:
                        case ActionType.Updated:
                            UpdateContact(updateMsg.Update);
                            break;
                    }
                }
                else
                {
                    Clear(); // Recreate contact list
                    LoadDataFromChannel(App.Channel);
                }
            }
        }

        /// <summary>
        /// Creates the manager on the first call, with a 50-item contacts pager bound to
        /// PhoneBookContactVM.Instance; later calls return the same object.
        /// </summary>
        public static PagingManager<PhoneBookContact> GetManager()
        {
            if (m_manager == null)
            {
                var service = App.GetServices().GetPhoneBookService();
                var pager = new PhoneBookPager(service, PhoneBookPager.SearchMode.Contacts, 50);
                m_manager = new PagingManager<PhoneBookContact>(pager, PhoneBookContactVM.Instance);
            }

            return m_manager;
        }
    }
}
