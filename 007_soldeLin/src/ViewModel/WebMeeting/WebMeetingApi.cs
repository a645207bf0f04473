/*
 * Sends web-meeting API calls as HTTP POST requests and turns the XML replies into Response
 * objects. ProcessWebRequest creates a request with the caller's timeout. It appends the method
 * name, the stored login and password, and an xml container flag to the caller's parameters. It
 * then posts everything as multipart form data when any value is an IDocument, or as URL-encoded
 * form data otherwise. An "error" node in the reply, an empty reply or a caught exception gives
 * Success false with a message; caught exceptions are logged and not rethrown.
 * ProcessWebRequestInBackGroundWorker runs the same call on a BackgroundWorker and passes the
 * Response to a handler.
 */
using _soldeLin.Helpers;
using System;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Windows;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Windows.Threading;
using System.IO;

namespace _soldeLin.ViewModel.WebMeeting
{
    public static class WebMeetingApi
    {
        private static readonly Encoding encoding = Encoding.UTF8;

        private const string errorNodeName = "error";

        /// <summary>
        /// Timeouts are in milliseconds, because they are assigned to HttpWebRequest.Timeout: 15000
        /// is 15 seconds, and 120000 is two minutes for invites and uploads.
        /// </summary>
        public const int NORMAL_TIMEOUT = 15000;

        public const int EMAIL_INVITE_TIMEOUT = 120000;

        public const int UPLOAD_FILE_TIMEOUT = 120000;

        /// <summary>
        /// Every request is an uncached POST with keep-alive and pipelining turned off, so each
        /// call opens its own connection and never shares one with another request.
        /// </summary>
        private static HttpWebRequest CreateHttpRequest(string url, int timeout)
        {
            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(url);

            httpRequest.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
            httpRequest.Method = "POST";
            httpRequest.KeepAlive = false;
            httpRequest.Pipelined = false;
            httpRequest.Timeout = timeout;
            httpRequest.UserAgent = "Mozilla/5.0 (Macintosh; Intel Mac OS X 10_9_2) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1944.0 Safari/537.36";

            return httpRequest;
        }

        /// <summary>
        /// Appends to the caller's list in place and returns that same list, so the list passed in
        /// grows by four entries on each call.
        /// </summary>
        private static List<IParameter> ExtendParameterList(string methodName, List<IParameter> parameters)
        {
            parameters.Add(new Parameter("method", methodName));
            parameters.Add(new Parameter("login", WebMeetingCredentials.UserName));
            parameters.Add(new Parameter("password", WebMeetingCredentials.Password));
            parameters.Add(new Parameter("container", "xml"));
            return parameters;
        }

        /// <summary>
        /// A single IDocument value anywhere in the list is enough to switch the whole request to
        /// multipart encoding.
        /// </summary>
        private static bool HasDocument(List<IParameter> parameters)
        {
            return parameters.Any(x => x.Value is IDocument);
        }

        /// <summary>
        /// Writes each parameter as its own part between boundary lines. File parts are streamed
        /// from disk in 32 KB chunks, and the busy indicator, when given, switches to a determinate
        /// percentage for that file.
        /// </summary>
        private static void PostMultipartFormData(HttpWebRequest request, List<IParameter> parameters, IBusyIndicator busyIndicator)
        {
            // The "N" format gives 32 hex digits, so the boundary is ten dashes followed by a
            // per-request random value that file content is unlikely to contain.
            string boundary = string.Format("----------{0:N}", Guid.NewGuid());
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (Stream postStream = request.GetRequestStream())
            {
                foreach (IParameter p in parameters)
                {
                    IDocument document = p.Value as IDocument;
                    if (document != null)
                    {
                        if (busyIndicator != null)
                        {
                            busyIndicator.IsIndeterminate = false;
                            busyIndicator.ProgressValue = 0;
                        }

                        string header = string.Format(
                            "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                            boundary, p.Key, document.Filename, "application/octet-stream");
                        postStream.Write(encoding.GetBytes(header), 0, encoding.GetByteCount(header));
                        using (FileStream fileStream = new FileStream(document.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            byte[] buffer = new byte[32 * 1024];
                            int bytesRead;
                            int totallyRead = 0;
                            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                postStream.Write(buffer, 0, bytesRead);
                                totallyRead += bytesRead;
                                // Progress is a percentage of document.Size; for example, after
                                // three full reads of a 100,000-byte file, totallyRead is 98,304
                                // and the value is about 98.3.
                                if (busyIndicator != null)
                                    busyIndicator.ProgressValue = (double)totallyRead / (double)document.Size * 100;
                            }
                        }
                    }
                    else
                    {
                        // Plain values are written through their ToString form without escaping.
                        string content = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, p.Key, p.Value);
                        postStream.Write(encoding.GetBytes(content), 0, encoding.GetByteCount(content));
                    }
                    // Each part ends with CRLF, so the next boundary or the footer starts on its
                    // own line.
                    postStream.Write(encoding.GetBytes("\r\n"), 0, encoding.GetByteCount("\r\n"));
                }

                // The trailing "--" after the boundary marks the end of the multipart body.
                string footer = "--" + boundary + "--\r\n";
                postStream.Write(encoding.GetBytes(footer), 0, encoding.GetByteCount(footer));
                postStream.Close();
            }
        }

        private static void PostApplicationUrlEncoded(HttpWebRequest request, List<IParameter> parameters)
        {
            request.ContentType = "application/x-www-form-urlencoded";
            using (StreamWriter postStream = new StreamWriter(request.GetRequestStream(), Encoding.ASCII))
            {
                // Entries with a null or empty key are dropped. Keys and values are
                // percent-escaped, so the ASCII writer is sufficient; a null Value throws here,
                // and ProcessWebRequest's general handler catches it.
                string postData = string.Join("&", parameters
                                    .Where(x => !string.IsNullOrEmpty(x.Key))
                                    .Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value.ToString()))
                                    .ToArray());
                postStream.Write(postData);
                postStream.Close();
            }
        }

        /// <summary>
        /// HttpWebRequest.GetResponse throws WebException for error status codes, so those cases
        /// reach the WebException handler in ProcessWebRequest. The finally block closes the
        /// response on both paths.
        /// </summary>
        private static string ReadHttpResponse(HttpWebRequest httpRequest)
        {
            HttpWebResponse httpResponse = httpRequest.GetResponse() as HttpWebResponse;
            try
            {
                using (StreamReader stream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                    return stream.ReadToEnd();
            }
            finally
            {
                if (httpResponse != null)
                    httpResponse.Close();
            }
        }

        public static Response ProcessWebRequest(string methodName, int timeout, params IParameter[] otherParameters)
        {
            // With no extra parameters, the list starts empty and holds only the four entries
            // added by ExtendParameterList.
            return ProcessWebRequest(new WebMeetingRequestParameters(methodName, timeout, otherParameters.ToList()));
        }

        public static Response ProcessWebRequest(WebMeetingRequestParameters requestParameters)
        {
            // The URL is read from WebMeetingCredentials on every call, so a changed setting
            // applies to the next request.
            string requestUrl = WebMeetingCredentials.WebMeetingUrl;
            Response result = new Response();

            try
            {
                var httpRequest = CreateHttpRequest(requestUrl, requestParameters.TimeOut);
                var paramList = ExtendParameterList(requestParameters.MethodName, requestParameters.Params);
                if (HasDocument(paramList))
                {
                    PostMultipartFormData(httpRequest, paramList, requestParameters.BusyIndicator);
                }
                else
                {
                    PostApplicationUrlEncoded(httpRequest, paramList);
                }
                string responseContent = ReadHttpResponse(httpRequest);
                // The indicator is set to 100 once the reply has been read, whichever encoding was
                // used.
                if (requestParameters.BusyIndicator != null)
                    requestParameters.BusyIndicator.ProgressValue = 100;

                if (!string.IsNullOrEmpty(responseContent))
                {
                    result.Value = new XmlDocument();
                    // A null resolver stops LoadXml from fetching external DTDs or entities that
                    // the reply refers to.
                    result.Value.XmlResolver = null;
                    try
                    {
                        result.Value.LoadXml(responseContent);
                    }
                    catch (XmlException)
                    {
                        // A reply that is not XML is rethrown as the reply text, so the general
                        // handler below puts the raw body into Message.
                        throw new Exception(responseContent);
                    }
                    // A non-empty "error" node marks failure even though HTTP succeeded; Value
                    // still holds the parsed document in that case.
                    string errorMsg = XmlHelper.GetSingleNodeValue(result.Value, errorNodeName);

                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        result.Success = true;
                        Log.Info(string.Format("Web request for URI {0} was processed successfully and returned response - {1}{2}", requestUrl, Environment.NewLine, responseContent));
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = errorMsg;
                        Log.Info(string.Format("Web request for URI {0} was successful , but web meeting server returned error message {1}{2}", requestUrl, Environment.NewLine, errorMsg));
                    }
                }
                else
                {
                    result.Success = false;
                    result.Message = Application.Current.TryFindResource("WebMeeting_Internal_EmptyResponse_Message").ToString();
                    Log.Error(string.Format("Web request for URI {0} was successful , but web meeting server returned empty response.", requestUrl));
                }
            }
            catch (WebException exception)
            {
                Log.Error(string.Format("Error occurred when making web request to server - web exception - for URI {0}", requestUrl));
                Log.Exception(exception);
                result.Success = false;
                // A timeout gets a localized resource message, while any other web error passes on
                // the exception's own text.
                if (exception.Status == WebExceptionStatus.Timeout)
                    result.Message = Application.Current.TryFindResource("WebMeeting_Internal_TimeOut_Message").ToString();
                else
                    result.Message = exception.Message;
                // Closing the error response releases its connection.
                if (exception.Response != null)
                    exception.Response.Close();
            }
            catch (UriFormatException exception)
            {
                Log.Error(string.Format("Error occurred when making web request to server - uri exception - for URI {0}", requestUrl));
                Log.Exception(exception);
                result.Success = false;
                result.Message = Application.Current.TryFindResource("WebMeeting_Internal_InvalidUri_Message").ToString();
            }
            catch (Exception exception)
            {
                Log.Error(string.Format("Error occurred when making web request to server - for URI {0}", requestUrl));
                Log.Exception(exception);
                result.Success = false;
                result.Message = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// DoWork runs ProcessWebRequest on a thread-pool thread. When started from the UI thread,
        /// RunWorkerCompleted is raised back on that thread, so the handler can update controls.
        /// </summary>
        public static void ProcessWebRequestInBackGroundWorker(WebMeetingRequestParameters requestParameters, Helpers.RequestHelper.WebMeetingResponseResultHandler responseHandler)
        {
            BackgroundWorker workerWebMeeting = new BackgroundWorker();
            workerWebMeeting.DoWork += (sender, e) =>
            {
                Response response = ProcessWebRequest(requestParameters);
                e.Result = response;
            };
            workerWebMeeting.RunWorkerCompleted += (sender, e) =>
            {
                responseHandler(e.Result as Response);
            };
            workerWebMeeting.RunWorkerAsync(requestParameters);
        }
    }

    /// <summary>
    /// Immutable key/value pair; a value that implements IDocument is uploaded as a file.
    /// </summary>
    public class Parameter : IParameter
    {
        public Parameter()
        { }

        public Parameter(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public object Value { get; private set; }
    }
}
