/*
 * Turns Office 365 contact JSON into ExternalContact objects. Process takes one response page,
 * deserializes it into ContactsRoot and converts every entry. It appends those entries to Result,
 * which grows across calls, and records the page's @odata.nextLink in NextLink so the caller can
 * request the next page. NextLink becomes null when a page carries no such link. The remaining
 * classes only mirror the JSON shape for deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ExternalContacts.Office365
{
	public class Office365Reader
	{
		/// <summary>
		/// Number always takes MobilePhone1, so an Office contact never gets Mobile2. Email takes
		/// the first non-null entry even when its address is empty, unlike the Google converter,
		/// which skips empty addresses.
		/// </summary>
		public static IExternalContact ConvertToExternalContact(OfficeContact office)
		{
			var external = new ExternalContact
			{
				ExternalContactId = office.Id,
				Type = ExtendedContactType.Office365,
				Number = office.MobilePhone1,
				FirstName = office.GivenName,
				LastName = office.Surname
			};
			var emails = office.EmailAddresses;
			if (emails != null)
			{
				var firstEmail = emails.FirstOrDefault(e => e != null);
				if (firstEmail != null)
				{
					external.Email  = firstEmail.Address;
				}
			}
			// DisplayName stands in as FirstName only when both given name and surname are null or
			// empty; a contact with just a surname keeps FirstName empty.
			if (String.IsNullOrEmpty(external.FirstName) && String.IsNullOrEmpty(external.LastName))
			{
				external.FirstName = office.DisplayName;
			}
			external.CompanyName = office.CompanyName;
		    // Only the first two business and home numbers are kept, in list order; later ones are
		    // dropped, and a null list leaves both slots null.
		    var businessPhones = office.BusinessPhones;
		    if (businessPhones != null)
		    {
                if (businessPhones.Count > 0)
		        {
		            external.Business = businessPhones[0];
		        }
		        if (businessPhones.Count > 1)
		        {
                    external.Business2 = businessPhones[1];
		        }
		    }
		    var homePhones = office.HomePhones;
		    if (homePhones != null)
		    {
                if (homePhones.Count > 0)
		        {
                    external.Home = homePhones[0];
		        }
		        if (homePhones.Count > 1)
		        {
                    external.Home2 = homePhones[1];
		        }
		    }
		    return external;
		}
	    public string NextLink { get; private set; }
        public ICollection<IExternalContact> Process(string respone)
        {
            // Result keeps every page processed so far, while the return value holds only this
            // page's contacts.
            var o = JsonConvert.DeserializeObject<ContactsRoot>(respone);
            var contacts = o.value.Select(ConvertToExternalContact).ToList();
            Result.AddRange(contacts);
            NextLink = o.nextLink;
            return contacts;
        }
        public List<IExternalContact> Result = new List<IExternalContact>();
	}

	/// <summary>
	/// The converter reads only Id, GivenName, Surname, DisplayName, EmailAddresses, CompanyName,
	/// MobilePhone1, BusinessPhones and HomePhones; the other properties are only filled by
	/// deserialization.
	/// </summary>
	public class OfficeContact
	{
		public string Id { get; set; }
		public string ChangeKey { get; set; }
		public List<object> Categories { get; set; }
		public string DateTimeCreated { get; set; }
		public string DateTimeLastModified { get; set; }
		public string ParentFolderId { get; set; }
		public object Birthday { get; set; }
		public string FileAs { get; set; }
		public string DisplayName { get; set; }
		public string GivenName { get; set; }
		public object Initials { get; set; }
		public object MiddleName { get; set; }
		public object NickName { get; set; }
		public string Surname { get; set; }
		public object Title { get; set; }
		public object Generation { get; set; }
		public List<EmailAddress> EmailAddresses { get; set; }
		public List<object> ImAddresses { get; set; }
		public object JobTitle { get; set; }
		public string CompanyName { get; set; }
		public object Department { get; set; }
		public object OfficeLocation { get; set; }
		public object Profession { get; set; }
		public object BusinessHomePage { get; set; }
		public object AssistantName { get; set; }
		public object Manager { get; set; }
		public List<string> HomePhones { get; set; }
		public List<string> BusinessPhones { get; set; }
		public string MobilePhone1 { get; set; }
		public HomeAddress HomeAddress { get; set; }
		public BusinessAddress BusinessAddress { get; set; }

		public OtherAddress OtherAddress { get; set; }
		public object YomiCompanyName { get; set; }
		public object YomiGivenName { get; set; }
		public object YomiSurname { get; set; }
	}

	public class EmailAddress
	{
		public string Address { get; set; }
		public string Name { get; set; }
	}

	public class HomeAddress
	{
		public object Street { get; set; }
		public object City { get; set; }
		public object State { get; set; }
		public object CountryOrRegion { get; set; }
		public object PostalCode { get; set; }
	}

	public class BusinessAddress
	{
		public object Street { get; set; }
		public object City { get; set; }
		public object State { get; set; }
		public object CountryOrRegion { get; set; }
		public object PostalCode { get; set; }
	}

	public class OtherAddress
	{
		public object Street { get; set; }
		public object City { get; set; }
		public object State { get; set; }
		public object CountryOrRegion { get; set; }
		public object PostalCode { get; set; }
	}
	/// <summary>
	/// The JsonProperty attributes map the OData annotation names, which are not valid C#
	/// identifiers, onto context and nextLink; value holds the page's contacts.
	/// </summary>
	public class ContactsRoot
	{
		[JsonProperty("@odata.context")]
		public string context { get; set; }

		public List<OfficeContact> value { get; set; }
		[JsonProperty("@odata.nextLink")]
		public string nextLink { get; set; }
	}

}
