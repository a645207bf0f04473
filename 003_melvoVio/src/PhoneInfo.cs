/*
 * Captures the extension's number and display name from an IExtensionInfo. A null source or
 * missing fields leave empty strings, and the name joins first and last with a space when both
 * exist.
 */
using MyPhonePlugins;
 
using _melvoVio;

namespace _melvoVio
{
	class PhoneInfo
	{
		internal readonly string Number = "";
		internal readonly string FirstLastName = "";

		internal PhoneInfo(IExtensionInfo iei)
		{
			if (iei == null) { return; }
			if (!string.IsNullOrEmpty(iei.Number)) { Number = iei.Number; }
			if (!string.IsNullOrEmpty(iei.FirstName))
			{
				FirstLastName = iei.FirstName;
				if (!string.IsNullOrEmpty(iei.LastName))
				{
					FirstLastName += " " + iei.LastName;
				}
			}
			else if (!string.IsNullOrEmpty(iei.LastName))
			{
				FirstLastName = iei.LastName;
			}
		}
	}
}
