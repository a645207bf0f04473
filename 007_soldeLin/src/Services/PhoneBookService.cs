/*
 * Looks up phone book contacts over a client channel and picks best matches by number or email.
 * Every lookup goes through MakeRequest, which hands off to ContactsListService when the channel
 * cannot search contacts and otherwise caches each successful response for 30 minutes under the
 * request's string form. The same MemoryCache holds the company-book permission for one minute;
 * ClearCache replaces the cache, and SetChannel swaps the channel used by later lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using MyPhoneClientChannelNet.Interfaces;
using System.Runtime.Caching;
using _soldeLin.MyPhoneClient.Contacts;
using MyPhoneClientChannelNet.PublicAPI;

namespace _soldeLin.Services
{
    public class PhoneBookService
    {
        /// <summary>
        /// One shared instance returned on every no-channel and failure path of the lookups.
        /// </summary>
        private static readonly List<PhoneBookContact> EMPTY_LIST = new List<PhoneBookContact>();
        private IMyPhoneClientChannel m_channel;
        private readonly ContactsListService contactsListService;
        /// <summary>
        /// Holds lookup results keyed by request text plus the permission flag; it is not readonly
        /// because ClearCache replaces it.
        /// </summary>
        private MemoryCache m_cache = new MemoryCache("PhoneBookServiceCache");

        public PhoneBookService(IMyPhoneClientChannel channel, ContactsListService contactsListService)
        {
            m_channel = channel;
            this.contactsListService = contactsListService;
        }

        /// <summary>
        /// Set another channel for PhoneBookService
        /// </summary>
        /// <param name="channel"></param>
        public void SetChannel(IMyPhoneClientChannel channel)
        {
            m_channel = channel;
        }

        /// <summary>
        /// Search for contact in databases by provided number
        /// </summary>
        /// <param name="number">Phone number for search</param>
        public async Task<PhoneBookContact> FetchBestContactByNumber(string number)
        {
            // The sanitized form is used only for the exact-match filter below; the lookup request
            // receives the raw number.
            var sanitizedNumber = Utils.SanitizeNumberContact(number);

            var contacts = await GetContactsByNumber(number, true, true, true);
            // Keeps only contacts where the extension number or a sanitized number field equals
            // the sanitized input exactly.
            var filteredContacts = contacts.Where(contact => IsFullMatchByNumber(sanitizedNumber, contact));

            PhoneBookContact selectedContact = null;

            //First select own
            selectedContact = filteredContacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.LocalUser);

            //If we haven't got our contact try company
            if (selectedContact == null)
                selectedContact = filteredContacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.CompanyPhonebook);

            //If we haven't got our contact try public
            if (selectedContact == null)
                selectedContact = filteredContacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.CompanyPhonebook);

            //If we haven't got our contact try extension
            if (selectedContact == null)
                selectedContact = filteredContacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.LocalUser);

            return selectedContact;
        }

        private bool IsFullMatchByNumber(string sanitizedNumber, PhoneBookContact contact)
        {
            // The extension number is compared as stored and the other six fields in sanitized
            // form; one equal field is enough.
            return contact.ExtensionNumber == sanitizedNumber ||
                    contact.SanitizedHome == sanitizedNumber ||
                    contact.SanitizedHome2 == sanitizedNumber ||
                    contact.SanitizedNumber == sanitizedNumber ||
                    contact.SanitizedMobile2 == sanitizedNumber ||
                    contact.SanitizedBusiness == sanitizedNumber ||
                    contact.SanitizedBusiness2 == sanitizedNumber;
        }

        /// <summary>
        /// Search for contact in databases by provided email
        /// </summary>
        /// <param name="email">Email for search</param>
        public async Task<PhoneBookContact> FetchBestContactByEmail(string email)
        {
            // Asks for contacts that have an email, first five results from offset 0, so a
            // matching contact ranked sixth or later is never considered.
            var contacts = await GetContacts(email, true, false, 0, 5);

            PhoneBookContact selectedContact = null;

            //First select own
            selectedContact = contacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.LocalUser);

            //If we haven't got our contact try company
            if (selectedContact == null)
                selectedContact = contacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.CompanyPhonebook);

            //If we haven't got our contact try public
            if (selectedContact == null)
                selectedContact = contacts.FirstOrDefault(c => c.PhoneBookContactType == ContactType.CompanyPhonebook);

            return selectedContact;
        }

        /// <summary>
        /// Search extension in internal subscribed extension list by provided number
        /// </summary>
        /// <param name="number">Needed extension number</param>
        public ILocalExtensionInfo FetchExtensionByNumber(string number)
        {
            // Stays null when no extension has this number as extension or mobile number, or when
            // reading the list throws; the exception is logged, not rethrown.
            ILocalExtensionInfo extension = null;

            try
            {
                extension =
                DialPadOperationsVM.Instance.
                      CurrentUserProfileInfo.
                      Extensions.AllLocalExtensions.
                      FirstOrDefault(x => x.ExtensionNumber == number || x.MobileNumber == number);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to fetch extension by number");
                Log.Exception(ex);
            }

            return extension;
        }

        /// <summary>
        /// Indicates if current extension is able to modify company phone book
        /// </summary>
        public async Task<bool> CanModifyCompanyPhoneBook()
        {
            var canModifyCompanyPhoneBook = false;

            // Uses App.Channel, not m_channel, so SetChannel does not change which channel this
            // permission query goes to.
            if (App.Channel != null && App.Channel.IsAuthenticated)
            {
                // A missing or expired entry becomes null through the as-cast and leads to a
                // server request.
                var cachedValue = m_cache.Get("CanModifyCompanyPhoneBook") as bool?;

                if (cachedValue.HasValue)
                {
                    return cachedValue.Value;
                }

                try
                {
                    var requestGetMyRights = new RequestGetMyRights();
                    var response = await App.Channel.RequestAsync(requestGetMyRights);

                    if (response is ResponseGetMyRights)
                    {
                        var responseGetMyRights = response as ResponseGetMyRights;

                        // Only a response carrying a value is cached; any other response returns
                        // false and the next call asks the server again.
                        if (responseGetMyRights.CanModifyCompanyBook.HasValue)
                        {
                            canModifyCompanyPhoneBook = responseGetMyRights.CanModifyCompanyBook.Value;
                            var CachePolicy = new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(1) };
                            m_cache.Add("CanModifyCompanyPhoneBook", canModifyCompanyPhoneBook, CachePolicy);
                        }

                    }
                }
                catch (Exception e)
                {
                    Log.Error("Error occurred when trying to get company book rights for current extension");
                    Log.Exception(e);
                }
            }

            return canModifyCompanyPhoneBook;
        }

        /// <summary>
        /// Text search over personal and company entries with no email condition.
        /// </summary>
        public Task<IList<PhoneBookContact>> GetContacts(string searchText, int offset, int count)
        {
            return GetContacts(searchText, false, false, offset, count);
        }

        public Task<IList<PhoneBookContact>> GetAll(string searchStr, int offset, int count)
        {
            // Unlike GetContacts, this also includes extensions and bridge results.
            var request = new RequestLookupContact
            {
                Count = count,
                Offset = offset,
                ExtIncluded = true,
                SearchPersonal = true,
                SearchCompany = true,
                MustHaveEmail = false,
                SearchBridge = true,
                Input = searchStr,
                SearchBy = (int)ContactsSearchType.ALL
            };

            return MakeRequest(request);
        }

        public Task<IList<PhoneBookContact>> GetAll(string searchStr)
        {
            // Returns at most the first nine matches from offset 0.
            return GetAll(searchStr, 0, 9);
        }

        private async Task<IList<PhoneBookContact>> GetContactsByNumber(string number, bool extensions, bool personal, bool company)
        {
            // The three flags only decide whether any request is made; the request itself always
            // searches personal, company, extension and bridge entries.
            if (m_channel == null || !(extensions || personal || company))
            {
                return EMPTY_LIST;
            }

            var request = new RequestLookupContact
            {
                Input = number,
                Count = 25,
                Offset = 0,
                SearchPersonal = true,
                SearchCompany = true,
                ExtIncluded = true,
                SearchBridge = true,
                SearchBy = (int)ContactsSearchType.PHONENUMBERS
            };

            var result = await MakeRequest(request);

            return result;
        }

        private async Task<IList<PhoneBookContact>> GetContacts(string searchStr, bool onlyWithEmail, bool withoutEmail, int offset, int count)
        {
            // No extension or bridge results here; with empty search text, Input and SearchBy stay
            // unset on the request.
            var request = new RequestLookupContact { Count = count, Offset = offset, SearchPersonal = true, SearchCompany = true, MustHaveEmail = onlyWithEmail };

            if (!string.IsNullOrEmpty(searchStr))
            {
                request.Input = searchStr;
                request.SearchBy = (int)ContactsSearchType.ALL;
            }

            var result = await MakeRequest(request);
            // Filtering happens after the request, so the result can be shorter than count: 5
            // requested with 2 lacking an email gives 2.
            if (withoutEmail)
                return result.Where(x => String.IsNullOrEmpty(x.Email)).ToList();

            return result;
        }


        private async Task<IList<PhoneBookContact>> MakeRequest(RequestLookupContact request)
        {
            if (m_channel == null)
            {
                Log.Error("PhoneBookService::MakeRequest - there is no channel");
                return EMPTY_LIST;
            }

            // Results from ContactsListService are not cached here, and exceptions from it are not
            // caught by this method.
            if (!m_channel.CanSearchContacts)
            {
                var nativeChannelResult = await contactsListService.MakeRequest(request);
                return nativeChannelResult.ToList();
            }

            // Two requests share a cache entry only when their ToString() outputs are equal.
            var key = request.ToString();

            //try to get cached value
            var cachedResponse = m_cache[key] as IList<PhoneBookContact>;
            // A hit returns the same list object that was stored, so a caller changing it changes
            // the cached entry for later callers.
            if (cachedResponse != null)
            {
                //return cached values
                return cachedResponse;
            }
            try
            {
                var response = await m_channel.RequestAsync(request);
                // Only a ResponseLookup is converted and cached; any other response is logged and
                // ends in the empty list.
                if (response is ResponseLookup)
                {
                    var r = (ResponseLookup)response;
                    //convert to PhoneBookContact
                    var result = r.Entries.ConvertAll(x => new PhoneBookContact(x));
                    //Set cache
                    var policy = new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(30) };
                    m_cache.Add(key, result, policy);

                    return result;
                }
                else
                {
                    var r = response as ResponseAcknowledge;
                    Log.Error("PhoneBookService::MakeRequest - response failed: " + r.Message);
                }
            }
            catch (Exception exc)
            {
                Log.Error("PhoneBookService::MakeRequest - exception");
                Log.Exception(exc);
            }
            return EMPTY_LIST;
        }

        public void ClearCache()
        {
            // Disposing and recreating drops every cached lookup and the cached permission
            // together.
            m_cache.Dispose();
            m_cache = new MemoryCache("PhoneBookServiceCache");
        }
    }
}
