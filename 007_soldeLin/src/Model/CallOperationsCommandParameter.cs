/*
 * Bundles a number with its CallDestinationType; both are set by the constructor and can still be
 * changed afterwards.
 */
using _soldeLin.Helpers;

namespace _soldeLin.Model
{
    public class CallOperationsCommandParameter
    {
        public CallOperationsCommandParameter( string number, CallDestinationType destinationType )
        {
            Number = number;
            DestinationType = destinationType;
        }

        public string Number { get; set; }

        public CallDestinationType DestinationType { get; set; }
    }
}
