/*
 * Checks how Office365Reader turns pages of contacts JSON into ExternalContact objects. Each
 * Process call returns the contacts on that page and sets NextLink from @odata.nextLink. Result
 * keeps every contact read across calls, in page order.
 */
using System.Linq;
using ExternalContacts;
using ExternalContacts.Office365;
using Xunit;

namespace ExternalContacts.Tests
{
    public class Office365ReaderTests
    {
        /// <summary>
        /// One contact that fills every slot: it has three business numbers and one home number, to
        /// show how list entries map to numbered fields.
        /// </summary>
        const string Page1 = @"{
  ""@odata.context"": ""https://outlook.example/api/v2.0/$metadata#Me/Contacts"",
  ""value"": [
    {
      ""Id"": ""AAA1"", ""GivenName"": ""Ann"", ""Surname"": ""Lee"", ""DisplayName"": ""Ann Lee"",
      ""CompanyName"": ""Acme"", ""MobilePhone1"": ""+15550001"",
      ""EmailAddresses"": [ { ""Name"": ""Ann"", ""Address"": ""ann@acme.example"" } ],
      ""BusinessPhones"": [ ""+15550002"", ""+15550003"", ""+15550004"" ],
      ""HomePhones"": [ ""+15550005"" ],
      ""Birthday"": null, ""Categories"": [], ""HomeAddress"": { ""City"": ""Springfield"" }
    }
  ],
  ""@odata.nextLink"": ""https://outlook.example/api/v2.0/me/contacts?$skip=1""
}";

        /// <summary>
        /// This page has no nextLink, a null first email entry, and a contact with nothing but an
        /// Id.
        /// </summary>
        const string Page2 = @"{
  ""value"": [
    { ""Id"": ""BBB2"", ""DisplayName"": ""Front Desk"", ""EmailAddresses"": [ null, { ""Address"": ""desk@acme.example"" } ] },
    { ""Id"": ""CCC3"" }
  ]
}";

        [Fact]
        public void PagesAreReadIntoContactsAndFollowNextLink()
        {
            var reader = new Office365Reader();
            var contact = (ExternalContact)reader.Process(Page1).Single();

            Assert.Equal("https://outlook.example/api/v2.0/me/contacts?$skip=1", reader.NextLink);
            Assert.Equal(ExtendedContactType.Office365, contact.Type);
            Assert.Equal("AAA1", contact.ExternalContactId);
            Assert.Equal("Ann", contact.FirstName);
            Assert.Equal("Lee", contact.LastName);
            Assert.Equal("Acme", contact.CompanyName);
            // MobilePhone1 goes into Number.
            Assert.Equal("+15550001", contact.Number);
            Assert.Equal("ann@acme.example", contact.Email);
            // Only the first two BusinessPhones entries are kept, as Business and Business2; the
            // third is dropped.
            Assert.Equal("+15550002", contact.Business);
            Assert.Equal("+15550003", contact.Business2);
            Assert.Equal("+15550005", contact.Home);
            // HomePhones has a single entry, so Home2 stays null.
            Assert.Null(contact.Home2);

            Assert.Equal(2, reader.Process(Page2).Count);
            // A page without @odata.nextLink clears NextLink, which ends paging.
            Assert.Null(reader.NextLink);
            // Result holds the contacts of both calls in page order: one from the first page, two
            // from the second.
            Assert.Equal(new[] { "AAA1", "BBB2", "CCC3" }, reader.Result.Select(c => c.ExternalContactId));
        }

        [Fact]
        public void MissingFieldsLeaveSlotsEmptyAndDisplayNameStandsIn()
        {
            var contacts = new Office365Reader().Process(Page2).ToList();

            // With no GivenName, the DisplayName fills FirstName.
            Assert.Equal("Front Desk", contacts[0].FirstName);
            // The null email entry is skipped and the next address is used.
            Assert.Equal("desk@acme.example", contacts[0].Email);
            Assert.Null(contacts[0].Business);

            // A contact with only an Id is still returned, with null fields rather than empty
            // strings.
            Assert.Null(contacts[1].FirstName);
            Assert.Null(contacts[1].LastName);
            Assert.Null(contacts[1].Email);
            Assert.Null(contacts[1].Number);
            Assert.Null(contacts[1].Home);
        }
    }
}
