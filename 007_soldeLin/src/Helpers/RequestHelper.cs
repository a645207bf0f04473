using System;
using System.Threading.Tasks;
using MyPhone.Notifications;
using ProtoBuf;
using _soldeLin.AppWindows;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Sends a request to the phone server (or runs a web meeting operation) off the UI thread,
    /// optionally covering the main window with a wait message, and hands the result back on the
    /// UI thread.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// success is false when the request failed or the server acknowledged it with
        /// Success = false; msg is the server's answer (null when none came).
        /// </summary>
        public delegate void RequestResultHandler(bool success, IExtensible msg);

        public delegate void WebMeetingResponseResultHandler(Response response);

        public static async void RunRequestAsync(IExtensible message, RequestResultHandler requestResultHandler, string waitMessage = null)
        {
            var loading = ShowWait(waitMessage);
            bool success = false;
            IExtensible response = null;
            try
            {
                response = await App.Channel.RequestAsync(message);
                var ack = response as ResponseAcknowledge;
                success = response != null && (ack == null || ack.Success != false);
                if (!success)
                    Log.Error("Request {0} failed: {1}", message.GetType().Name, ack != null ? ack.Message : "no answer");
            }
            catch (Exception ex)
            {
                Log.Error("Request {0} failed", message.GetType().Name);
                Log.Exception(ex);
            }
            finally
            {
                loading?.Close();
            }
            requestResultHandler?.Invoke(success, response);
        }

        /// <summary>
        /// Runs operation(argument, busy indicator) on a worker thread; its Response goes to the
        /// handler (Success false with the message when it threw).
        /// </summary>
        public static async void RunWebMeetingRequestAsync(Func<object, IBusyIndicator, Response> operation, object argument,
            WebMeetingResponseResultHandler responseHandler, string waitMessage = null)
        {
            var loading = ShowWait(waitMessage);
            var indicator = new WaitIndicator(loading, waitMessage);
            Response response;
            try
            {
                response = await Task.Run(() => operation(argument, indicator));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                response = new Response { Success = false, Message = ex.Message };
            }
            finally
            {
                loading?.Close();
            }
            responseHandler?.Invoke(response);
        }

        private static LoadingWindow.LoadingWindowParams ShowWait(string waitMessage)
        {
            var main = App.GetMainWindow();
            if (string.IsNullOrEmpty(waitMessage) || main == null)
                return null;
            return main.ShowLoadingWindow(waitMessage, true);
        }

        /// <summary>
        /// What a web meeting operation reports while it runs: its message becomes the wait text.
        /// </summary>
        private class WaitIndicator : IBusyIndicator
        {
            private readonly LoadingWindow.LoadingWindowParams _loading;
            private string _message;

            public WaitIndicator(LoadingWindow.LoadingWindowParams loading, string message)
            {
                _loading = loading;
                _message = message;
                IsIndeterminate = true;
            }

            public bool IsIndeterminate { get; set; }

            public double ProgressValue { get; set; }

            public string Message
            {
                get { return _message; }
                set
                {
                    _message = value;
                    if (_loading != null)
                        _loading.Text = value;
                }
            }
        }
    }
}
