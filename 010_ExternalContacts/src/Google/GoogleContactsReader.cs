/*
 * Authorizes read-only access to a user's Google contacts, downloads them and maps each one to an
 * ExternalContact. GetCredentialsAsync runs the OAuth flow and stores the token in a file data
 * store under the key "user". ReadAsync reads that same key, so it returns null with ErrorMessage
 * set until authorization has stored a token, and RevokeToken empties the store again. Entries are
 * converted one by one and reported in batches while the full list is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Extensions;

namespace ExternalContacts.Google
{
	public class GoogleContactsReader
	{
		private const string TokenStorageName = "BRIVOLIAPhone for Windows Auth";
		/// <summary>
		/// false makes the name a folder under the user's application data rather than a full path.
		/// </summary>
		private readonly FileDataStore _store = new FileDataStore (TokenStorageName, false);

        private static readonly ClientSecrets Secrets = new ClientSecrets
        {
            ClientId = "YOUR_CLIENT_ID",
            ClientSecret = "YOUR_CLIENT_SECRET"
		};

		/// <summary>
		/// Any Google field that is null or empty leaves the matching property null; email comes
		/// from PrimaryEmail, else the first entry with a non-empty address.
		/// </summary>
		public static IExternalContact ConvertToExternalContact(Contact google)
		{
			var result = new ExternalContact();
			result.Type = ExtendedContactType.Google;
			result.ExternalContactId = google.Id;
		    var name = google.Name;
		    if (name != null)
		    {
                result.FirstName = name.GivenName;
                result.LastName = name.FamilyName;
		    }
            if (google.PrimaryEmail != null) 
			{
				result.Email = google.PrimaryEmail.Address;
			}
			else
			{
				var emails = google.Emails;
				if (emails != null && emails.Count > 0)
				{
					var firstEmail = emails.FirstOrDefault(e => e != null && !String.IsNullOrEmpty(e.Address));
					if (firstEmail != null)
					{
						result.Email = firstEmail.Address;
					}
				}
			}

			var organization = google.Organizations;
			if (organization != null && organization.Count > 0)
			{
				var org = organization.FirstOrDefault(o => o != null && !String.IsNullOrEmpty(o.Name));
				if (org != null)
				{
					result.CompanyName = org.Name;
				}
			}
			var phones = google.Phonenumbers;
			if (phones == null || !phones.Any())
			{
				return result;
			}

			var main = phones.FirstOrDefault(p => p.IsMain() && !String.IsNullOrWhiteSpace(p.Value));
			if (main != null)
			{
				result.Number = main.Value;
			}

			// Number is picked in priority order: a main-typed phone, then the primary phone, then
			// the first mobile below.
			if (String.IsNullOrWhiteSpace (result.Number)) {
                var primaryPhone = google.PrimaryPhonenumber;
                if (!string.IsNullOrWhiteSpace(primaryPhone == null ? null : primaryPhone.Value))
                {
                    result.Number = primaryPhone.Value;
                }
            }

            // With mobiles A and B and no main or primary number, Number becomes A and Mobile2
            // becomes B; if a main number M exists, Number is M, Mobile2 is A and B is dropped.
            var mobiles = phones.Where(p=>p.IsMobile() && !String.IsNullOrEmpty(p.Value)).ToList();
			if (mobiles.Any())
			{
				var first = mobiles[0].Value;
				if  (!String.IsNullOrEmpty(result.Number))
				{	
					result.Mobile2 = first;
				}
				else
				{
					result.Number = first;
					if (mobiles.Count() > 1) 
					{
						result.Mobile2 = mobiles[1].Value;
					}
				}
			}


            // Home and work keep at most two numbers each; other, both fax kinds and pager keep
            // only the first non-empty match.
            var homes = phones.Where(p => p.IsHome() && !String.IsNullOrEmpty(p.Value)).ToList();
			if (homes.Any())
			{
				result.Home = homes[0].Value;
                if (homes.Count > 1)
				{
					result.Home2 = homes[1].Value;
				}
			}
            var works = phones.Where(p => p.IsWork() && !String.IsNullOrEmpty(p.Value)).ToList();
			if (works.Any())
			{
				result.Business = works[0].Value;
                if (works.Count > 1)
				{
					result.Business2 = works[1].Value;
				}
			}
			var other = phones.FirstOrDefault (p => p.IsOther()&& !String.IsNullOrEmpty (p.Value));
			if (other != null) 
			{
				result.Other = other.Value;
			}
			var homeFax = phones.FirstOrDefault(p => p.IsHomeFax() && !String.IsNullOrEmpty(p.Value));
			if (homeFax != null)
			{
				result.HomeFax = homeFax.Value;
			}
			var workFax = phones.FirstOrDefault(p => p.IsWorkFax() && !String.IsNullOrEmpty(p.Value));
			if (workFax != null)
			{
				result.BusinessFax = workFax.Value;
			}
			var pager = phones.FirstOrDefault(p => p.IsPager() && !String.IsNullOrEmpty(p.Value));
			if (pager != null)
			{
				result.Pager = pager.Value;
			}
			return result;
		}

		public void RevokeToken()
		{
			// Blocks until the token is removed; ReadAsync then fails until GetCredentialsAsync
			// runs again.
			_store.ClearAsync().Wait();
		}

		public Task GetCredentialsAsync(CancellationToken cancelationToken)
		{
			// StartNew with an async lambda yields a task of a task; Unwrap makes the returned
			// task finish only when authorization itself finishes.
			return Task.Factory.StartNew(async () =>
								   await GoogleWebAuthorizationBroker.AuthorizeAsync(Secrets, new[]
							   {
								   "https://www.googleapis.com/auth/contacts.readonly"
							   },
																					 "user",
																					 cancelationToken, _store),
			cancelationToken, TaskCreationOptions.None, TaskScheduler.Default).Unwrap();
		}

		public IList<IExternalContact> ReadAsync(Action<ICollection<IExternalContact>> reportProgress, CancellationToken cancellationToken)
		{
			// Reading Result blocks, so this method is synchronous despite its name.
			var token = _store.GetAsync<TokenResponse>("user");
			if (token.Result == null)
			{
				ErrorMessage = "Ops, we have some problems with token, probably storrage doesn't exist";
				return null;
			}
			var parameters = new OAuth2Parameters
			{
				ClientId = Secrets.ClientId,
				ClientSecret = Secrets.ClientSecret,
				AccessToken = token.Result.AccessToken,
				RefreshToken = token.Result.RefreshToken
			};
			var gSettings = new RequestSettings("BRIVOLIAPhone for Windows", parameters)
			{
				AutoPaging = true
			};
			var cr = new ContactsRequest(gSettings);
			// AutoPaging lets the feed follow page links; this call sits outside the try, so its
			// exceptions reach the caller instead of ErrorMessage.
			var feed = cr.GetContacts();
            if (feed.Entries == null)
			{
				ErrorMessage = "Ops, we have some problems with token";
				return null;
			}

		    try
		    {
                // Every 50th contact the batch goes to reportProgress and a fresh list starts; the
                // remainder goes after the loop, so 120 contacts arrive as 50, 50 and 20.
                var i = 0;
                var batch = new List<IExternalContact>();
                var result = new List<IExternalContact>();
                foreach (var ext in feed.Entries.Select(x => ConvertToExternalContact(x)))
                {
                    // Returns null, not the partial list, though batches already reported stay
                    // with the caller.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }
                    result.Add(ext);
                    batch.Add(ext);
                    i++;
                    if (i % 50 == 0)
                    {
                        reportProgress.Invoke(batch);
                        batch = new List<IExternalContact>();
                    }
                }
                if (batch.Any())
                {
                    reportProgress.Invoke(batch.ToList());
                }
                return result;
            }
		    catch (Exception e)
		    {
		        ErrorMessage = e.Message;
                return null;
		    }
		}
		/// <summary>
		/// Written only on failure paths, so after a successful read it can still hold an earlier
		/// message.
		/// </summary>
		public string ErrorMessage {get; private set;}
	}
}
