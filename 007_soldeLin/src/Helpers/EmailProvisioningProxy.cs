using System;
using System.ComponentModel;
using System.ServiceModel;

using MyPhoneClientChannelNet;

using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Runs provisioning on a thread-pool thread so the caller, possibly the UI thread, is not
    /// blocked. The program serves it on a named pipe of its own while it runs (beside the
    /// call-trigger service), so a second start with a provisioning file hands the file over.
    /// </summary>
    public class EmailProvisioningProxy : IEmailProvisioning
    {
        private static readonly Uri Address = new Uri("net.pipe://localhost/BRIVOLIA/EmailProvisioning/" + Environment.UserName);
        private static ServiceHost _host;

        public static void Start()
        {
            try
            {
                _host = new ServiceHost(typeof(EmailProvisioningProxy));
                _host.AddServiceEndpoint(typeof(IEmailProvisioning), new NetNamedPipeBinding(), Address);
                _host.Open();
            }
            catch (Exception ex)
            {
                Log.Error("E-mail provisioning service could not be started");
                Log.Exception(ex);
            }
        }

        public static void Stop()
        {
            if (_host != null && _host.State == CommunicationState.Opened)
                _host.Close();
        }

        /// <summary>
        /// Hands the file to the program already running; false when none serves the pipe.
        /// </summary>
        public static bool HandOver(string provisioningFilePath)
        {
            try
            {
                new ChannelFactory<IEmailProvisioning>(new NetNamedPipeBinding(), new EndpointAddress(Address)).CreateChannel()
                    .PerformEmailProvisioning(provisioningFilePath, false);
                return true;
            }
            catch (EndpointNotFoundException)
            {
                return false;
            }
        }

        public void PerformEmailProvisioning(string provisioningFilePath, bool isLineInitializationStage)
        {
            var worker = new BackgroundWorker();
            // No RunWorkerCompleted handler is attached, so an exception thrown in DoWork is not
            // observed by anything here.
            worker.DoWork += (sender, e) =>
                {
                    Biz.Instance.PerformEmailProvisioning(provisioningFilePath, isLineInitializationStage);
                };
            worker.RunWorkerAsync();
        }
    }
}
