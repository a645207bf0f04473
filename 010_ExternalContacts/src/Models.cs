/*
 * Contact model shared by the importers: IContactNecessaryFields holds the core name, company,
 * email and number, INamedContactData adds the extra phone slots, and IExternalContact adds the
 * read-only source Type.
 */
namespace ExternalContacts
{
	/// <summary>
	/// Values are explicit, so their numbers stay fixed if members are reordered.
	/// </summary>
	public enum ExtendedContactType
	{
		MyPhonePhoneBook = 0,
		Google = 1,
		Office365 = 2,
		SkypeForBusiness = 3
	}

	public interface IExternalContact : INamedContactData
	{
		ExtendedContactType Type { get; }
	}

	public interface INamedContactData : IContactNecessaryFields
	{
		string Mobile2 { get; set; }
		string Home { get; set; }
		string Home2 { get; set; }
		string Business { get; set; }
		string Business2 { get; set; }
		string Other { get; set; }
		string BusinessFax { get; set; }
		string HomeFax { get; set; }
		string Pager { get; set; }
	}

	public interface IContactNecessaryFields
	{
		string FirstName { get; set; }
		string LastName { get; set; }
		string CompanyName { get; set; }
		string Email { get; set; }
		string Number { get; set; }
		string ExternalContactId { get; }
	}
}
