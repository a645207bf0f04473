using System.ComponentModel;

using MyPhoneClientChannelNet;

using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Runs provisioning on a thread-pool thread so the caller, possibly the UI thread, is not
    /// blocked.
    /// </summary>
    public class EmailProvisioningProxy : IEmailProvisioning
    {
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
