using System;
using System.ServiceModel;
using System.Windows;
using Microsoft.Win32;
using _soldeLin.Helpers;
using TCX.CallTriggerCmd;

namespace _soldeLin
{
    /// <summary>
    /// The call-trigger service that the click-to-call command line calls over a named pipe. The
    /// program hosts it while it runs and writes its address where the command line reads it
    /// (HKCU\SOFTWARE\BRIVOLIA, CallTriggerCmdUri).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class CallTriggerService : ICallTriggerService
    {
        private static ServiceHost _host;

        public static void Start()
        {
            try
            {
                var uri = new Uri("net.pipe://localhost/BRIVOLIA/CallTrigger/" + Environment.UserName);
                _host = new ServiceHost(new CallTriggerService());
                _host.AddServiceEndpoint(typeof(ICallTriggerService), new NetNamedPipeBinding(), uri);
                _host.Open();
                using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BRIVOLIA"))
                {
                    key.SetValue("CallTriggerCmdUri", uri.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Call trigger service could not be started");
                Log.Exception(ex);
            }
        }

        public static void Stop()
        {
            if (_host != null && _host.State == CommunicationState.Opened)
                _host.Close();
        }

        /// <summary>
        /// Dial (or AutoStart, a link handed over by the messaging client) dials the destination;
        /// without it the number is only put in the dial pad's box for the user to dial.
        /// </summary>
        public void MakeCallEx(string destination, MakeCallOptions options)
        {
            var dial = (options & (MakeCallOptions.Dial | MakeCallOptions.AutoStart)) != 0;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                App.ActivateMainWindow();
                Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(destination, CallDestinationType.Extension,
                    dial ? MyPhonePlugins.MakeCallOptions.None : OutgoingCallEventArgs.OptionFlags.SecondaryCall));
            }));
        }
    }
}
