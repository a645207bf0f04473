/*
 * Holds one contact imported from an external source as plain settable properties. Ten private
 * string slots back two views at once: the generic ContactData0 to ContactData9 properties and the
 * named phone and email properties. Writing through one view is visible through the other, so
 * setting Email writes _contactData5, and reading ContactData5 then returns that same value. The
 * Google and Office 365 converters fill only the named view.
 */
namespace ExternalContacts
{
	public class ExternalContact : IExternalContact
	{
		/// <summary>
		/// Shared storage slots; each one is reachable through exactly two properties, one generic
		/// ContactData property and one named property, so the two views cannot disagree.
		/// </summary>
		private string _contactData0;
		private string _contactData1;
		private string _contactData2;
		private string _contactData3;
		private string _contactData4;
		private string _contactData5;
		private string _contactData6;
		private string _contactData7;
		private string _contactData8;
		private string _contactData9;
		/// <summary>
		/// Set by each converter to mark where the contact came from; IExternalContact exposes only
		/// a getter, so code holding the interface cannot change it.
		/// </summary>
		public ExtendedContactType Type { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Number { get; set; }
		public string CompanyName { get; set; }
		public string ExternalContactId { get; set; }
		public string ContactData0
		{
			get
			{
				return _contactData0;
			}
			set
			{
				_contactData0 = value;
			}
		}

		public string ContactData1
		{
			get
			{
				return _contactData1;
			}
			set
			{
				_contactData1 = value;
			}
		}

		public string ContactData2
		{
			get
			{
				return _contactData2;
			}
			set
			{
				_contactData2 = value;
			}
		}

		public string ContactData3
		{
			get
			{
				return _contactData3;
			}
			set
			{
				_contactData3 = value;
			}
		}

		public string ContactData4
		{
			get
			{
				return _contactData4;
			}
			set
			{
				_contactData4 = value;
			}
		}

		public string ContactData5
		{
			get
			{
				return _contactData5;
			}
			set
			{
				_contactData5 = value;
			}
		}

		public string ContactData6
		{
			get
			{
				return _contactData6;
			}
			set
			{
				_contactData6 = value;
			}
		}

		public string ContactData7
		{
			get
			{
				return _contactData7;
			}
			set
			{
				_contactData7 = value;
			}
		}

		public string ContactData8
		{
			get
			{
				return _contactData8;
			}
			set
			{
				_contactData8 = value;
			}
		}

		public string ContactData9
		{
			get
			{
				return _contactData9;
			}
			set
			{
				_contactData9 = value;
			}
		}

		/// <summary>
		/// Named aliases start here: Mobile2, Home, Home2, Business, Business2, Email, Other,
		/// BusinessFax, HomeFax and Pager map in that order onto slots 0 through 9, so renumbering
		/// a getter or setter below silently moves data between names.
		/// </summary>
		public string Mobile2
		{
			get
			{
				return _contactData0;
			}
			set
			{
				_contactData0 = value;
			}
		}

		public string Home
		{
			get
			{
				return _contactData1;
			}
			set
			{
				_contactData1 = value;
			}
		}

		public string Home2
		{
			get
			{
				return _contactData2;
			}
			set
			{
				_contactData2 = value;
			}
		}

		public string Business
		{
			get
			{
				return _contactData3;
			}
			set
			{
				_contactData3 = value;
			}
		}

		public string Business2
		{
			get
			{
				return _contactData4;
			}
			set
			{
				_contactData4 = value;
			}
		}

		public string Email
		{
			get
			{
				return _contactData5;
			}
			set
			{
				_contactData5 = value;
			}
		}

		public string Other
		{
			get
			{
				return _contactData6;
			}
			set
			{
				_contactData6 = value;
			}
		}

		public string BusinessFax
		{
			get
			{
				return _contactData7;
			}
			set
			{
				_contactData7 = value;
			}
		}

		public string HomeFax
		{
			get
			{
				return _contactData8;
			}
			set
			{
				_contactData8 = value;
			}
		}

		public string Pager
		{
			get
			{
				return _contactData9;
			}
			set
			{
				_contactData9 = value;
			}
		}
	}
}
