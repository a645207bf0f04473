/*
 * Extension methods that classify a GData contact element by its relation type. Each one passes a
 * fixed fragment URI under schemas.google.com/g/2005 to the element's IsType check and returns its
 * answer. GoogleContactsReader uses them to sort a contact's phone numbers into the main, mobile,
 * home, work, other, fax and pager fields.
 */
using Google.GData.Extensions;

namespace ExternalContacts.Google
{
	public static class CommonAttributesElementExtensions
	{
		public static bool IsWork(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#work");
		}
		public static bool IsHome(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#home");
		}
		public static bool IsMobile(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#mobile");
		}
		public static bool IsOther(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#other");
		}
		public static bool IsMain(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#main");
		}
		public static bool IsWorkFax(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#work_fax");
		}
		public static bool IsHomeFax(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#home_fax");
		}
		public static bool IsPager(this CommonAttributesElement element)
		{
			return element.IsType("http://schemas.google.com/g/2005#pager");
		}
    }
}
