/*
 * Carries a number and its CallDestinationType together as one object; both are set by the
 * constructor and remain settable afterwards.
 */
using _soldeLin.Helpers;

namespace _soldeLin.ViewModel
{
	public class CallOperationsCommandParameter
	{
		public CallOperationsCommandParameter(string number, CallDestinationType destinationType)
		{
			Number = number;
			DestinationType = destinationType;
		}

		public string Number { get; set; }

		public CallDestinationType DestinationType { get; set; }
	}
}
