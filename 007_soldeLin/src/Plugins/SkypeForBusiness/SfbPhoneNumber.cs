/*
 * Pairs a mapped phone type with the number text taken from a tel: URI; both are set only in the
 * constructor.
 */
using Microsoft.Lync.Model;

namespace _soldeLin.Plugins.SkypeForBusiness
{
    class SfbPhoneNumber
    {
        public SfbPhoneType PhoneType { get; private set; }
        public string Number { get; private set; }

        public SfbPhoneNumber(SfbPhoneType phoneType, string number)
        {
            PhoneType = phoneType;
            Number = number;
        }
    }
}
