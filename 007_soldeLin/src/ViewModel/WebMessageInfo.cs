using System;
using _soldeLin.Helpers;
using System.Threading;
using System.Net;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Stands for parameters of web request to receive meeting (internal)
    /// </summary>
    public class WebMeetingTaskInfo
    {
        /// <summary>
        /// Handle that represents 'RegisteredWaitHandle' object associated with the asynchronous request
        /// </summary>
        public RegisteredWaitHandle Handle;

        /// <summary>
        /// Request that represents request for meeting
        /// </summary>
        public HttpWebRequest Request;

        /// <summary>
        /// Handle that represents 'WaitHandle' object that signals thet the asynchrons operation is completed
        /// </summary>
        public WaitHandle WaitHandle;
    }

    /// <summary>
    /// Stands for request paramaters that contains Uri and timeout of request
    /// </summary>
    public class WebMeetingRequestParameters
    {
        /// <summary>
        /// Creates request structure with the given uri and timeout value
        /// </summary>
        /// <param name="uri">Uri to request as string</param>
        /// <param name="timeOut">Current timeout value in milliseconds</param>
        public WebMeetingRequestParameters(string uri, int timeOut)
        {
            // Stored as given; not parsed or checked, so a malformed address only surfaces when
            // the request is built from it.
            Uri = uri;
            // Passed through unchecked; zero or a negative value is kept as is, and its meaning
            // depends on the code that applies it.
            TimeOut = timeOut;
        }

        /// <summary>
        /// Uri to request as string
        /// </summary>
        public string Uri { get; private set; }

        /// <summary>
        /// Current timeout value in milliseconds
        /// </summary>
        public int TimeOut { get; private set; }
    }

    /// <summary>
    /// View model for view of meeting that represents sharing type and value
    /// </summary>
    public class MeetingSharingType
    {
        /// <summary>
        /// Sharing type
        /// </summary>
        public WebMeetingSharingType SharingType { get; set; }

        /// <summary>
        /// Value of sharint, represents address of sharing
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Both values are stored as given, with no null check on value; unlike
        /// WebMeetingRequestParameters, the setters stay public, so either field can change after
        /// construction.
        /// </summary>
        public MeetingSharingType(WebMeetingSharingType sharingType, string value)
        {
            SharingType = sharingType;
            Value = value;
        }        
    }
}
