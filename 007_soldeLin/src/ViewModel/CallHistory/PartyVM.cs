/*
 * Resolves one party of a call-history entry into a phone-book contact and a display string built
 * once. The constructor picks which input serves as the party's number and looks that number up in
 * the shared phone book. When nothing matches, it makes a new contact instead. ToString returns
 * the text built at construction.
 */
using System;
using System.Linq;
using System.Text;
using MyPhone.Notifications;
using _soldeLin.Model;
using _soldeLin.ViewModel;

namespace _soldeLin.ViewModel.CallHistory
{
    public class PartyVM
    {
        public PhoneBookContact Contact { get; private set; }
        public bool IsContactUnknown { get; private set; }
        public string OtherPartyNumber { get; private set; }

        private readonly string _presentation;

        public PartyVM(string PartyDN, string PartyDNName, string PartyCallerId, DnType PartyDNType)
        {
            // Extensions are identified by their DN name and queues by the caller ID. Every other
            // type uses the raw DN.
            switch (PartyDNType)
            {
                case DnType.Extension:
                    OtherPartyNumber = PartyDNName;
                    break;
                case DnType.Queue:
                    OtherPartyNumber = PartyCallerId;
                    break;
                default:
                    OtherPartyNumber = PartyDN;
                    break;
            }

            var name = PartyDNName;

            if (!string.IsNullOrEmpty(OtherPartyNumber))
            {
                Contact = PhoneBookContactVM.Instance.FetchBestContactByNumber(OtherPartyNumber);
                if (Contact != null)
                {
                    name = Contact.FullNameOrCompany;
                }
            }

            // An empty number and a failed lookup both end up here, so Contact is never null once
            // the constructor finishes. The synthesized contact uses the DN name as its first
            // name, or the number when that name is empty.
            if (Contact == null)
            {
                IsContactUnknown = true;
                Contact = new PhoneBookContact {Number = OtherPartyNumber, FirstName = string.IsNullOrEmpty(name) ? OtherPartyNumber : name };
            }

            var sb = new StringBuilder(Contact.FullNameOrCompany);
            // The number is appended only when it differs from the contact's full name or company.
            // For example, a contact named "Ann" at "101" reads "Ann 101".
            if (!Contact.FullNameOrCompany.Equals(OtherPartyNumber))
            {
                sb.Append(" " + OtherPartyNumber);
            }
            if (PartyDNType == DnType.SpecialMenu)
            {
                sb.Append(" -> VM");
            }
            _presentation = sb.ToString();
        }

        public override string ToString()
        {
            return _presentation;
        }
    }
    
}
