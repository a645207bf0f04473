using System;
using MyPhone.Notifications;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Callbacks for requests sent with BeginRequest whose answer only needs checking.
    /// </summary>
    public static class ResponseHelper
    {
        /// <summary>
        /// Ends the request and logs a refusal (an acknowledge with Success = false) or a failure.
        /// </summary>
        public static void ResponseAcknowledgementReceived(IAsyncResult result)
        {
            try
            {
                var ack = App.Channel.EndRequest(result) as ResponseAcknowledge;
                if (ack != null && ack.Success == false)
                    Log.Error("Request refused: {0}", ack.Message);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }
    }
}
