/*
 * Carries a request's outcome: success flag, message text, XML payload and an optional web-meeting
 * list.
 */
using System.Xml;
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.Model
{
    public class Response
    {
        public string Message { get; set; }
        public XmlDocument Value { get; set; }
        public bool Success { get; set; }
        public IObservableList<IWebMeetingInfo> WebMeetings { get; set; }
    }
}
