/*
 * Places a phone call from the command line by asking a local service, reached over a named-pipe
 * WCF duplex channel, to call a destination. Main takes the destination and options from either a
 * two-argument form whose first argument starts with "sfb-", or from parsed options plus a number.
 * MakeCall reads the service address from the current user's registry, sends one request and
 * closes the factory. Errors are printed to standard error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TCX.CallTriggerCmd;
using Microsoft.Win32;
using Mono.Options;

namespace _telreTro
{
    /// <summary>
    /// A duplex channel factory needs a callback object; these handlers ignore every event.
    /// </summary>
    class ServiceCallback : IClientCallback
    {
        public void CurrentProfileChanged(int profileid)
        {
        }

        public void ProfileExtendedStatusChanged(int profileid, string status)
        {
        }

        public void CallStatusChanged()
        {
        }

        public void MyPhoneStatusChanged()
        {
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                if ((args.Length == 2) && args[0].StartsWith("sfb-", StringComparison.OrdinalIgnoreCase))
                {
                    // Strips the markers and keeps the first comma-separated entry, so
                    // "Contacts=<sip:a@b>,<sip:c@d>" becomes "a@b".
                    var destination = args[1].Replace("Contacts=", "").Replace("<sip:", "").Replace(">", "").Split(new char[] {','}).First();
                    MakeCall(destination, MakeCallOptions.AutoStart);
                    return;
                }

                var options = MakeCallOptions.None;

                var p = new OptionSet()
                    .Add("dial", "Listen to events after finishing jobs", delegate (string l) { options |= MakeCallOptions.Dial;  });

                // Parse returns the arguments not consumed as options; the first of them is the
                // number.
                List<string> extra = p.Parse(args);

                if (extra.Count < 1)
                {
                    throw new Exception("Please specify phone number");
                }
 
                MakeCall(DestinationHelper.Normalize(extra[0]), options);


              
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        static void MakeCall(string destination, MakeCallOptions options)
        {
            var binding = new NetNamedPipeBinding();
            
            // OpenSubKey returns null when the key is missing, so the GetValue call throws. Main's
            // catch reports that error.
            object value = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BRIVOLIA").GetValue("CallTriggerCmdUri");
            // The key can exist without this value, which yields null here.
            if (value == null)
            {
                throw new Exception("User specific BRIVOLIAPhone CallTrigger uri is not found");
            }
            var endpoint = new EndpointAddress(value.ToString());
            
            var cf = new DuplexChannelFactory<ICallTriggerService>(new ServiceCallback(), binding, endpoint);
            var proxy = cf.CreateChannel();

            proxy.MakeCallEx(destination, options);

            cf.Close();
        }
    }
}
