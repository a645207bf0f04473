using System.Xml;
using MyPhone.Notifications;

namespace MyPhoneCTI
{
    // Event notification via callback. Allows notification of device updates, including no assigned device.
    public delegate void CTIDeviceNotify(PhoneDevice dev);
    // Event with no parameters.
    public delegate void CTIPhoneDeviceEvent();

    class CTIDev
    {
        private PhoneDevice _dev;

        internal void OnAccessTerminated()
        {
        }

        /// <summary>
        /// Creates the phone device for a registration, once.
        /// </summary>
        /// <param name="reg"> Registration record containing the user agent and contact. </param>
        /// <param name="defs">Device definitions document.</param>
        internal void Update(Registration reg, XmlDocument defs)
        {
            // Only the first call creates a device, so later registrations for the same id never
            // re-read the definitions or the contact. The device is stored even when Init returns
            // false; it then reports IsModelSupported false.
            if (_dev == null)
            {
                UniversalPhoneDevice dev = new UniversalPhoneDevice();
                dev.Init(defs, reg);
                _dev = dev;
            }
        }

        /// <summary>
        /// Null until the first Update.
        /// </summary>
        public PhoneDevice Device { get { return _dev; } }

    }//end CTIDev class
}//end MyPhoneCTI namespace
