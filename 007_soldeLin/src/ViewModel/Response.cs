/*
 * Carries one call's outcome: a success flag, a message, an XML document value and a list of web
 * meetings.
 */
using System.Xml;

namespace _soldeLin.ViewModel
{
	public class Response
	{
		#region Properties

		public string Message { get; set; }

		public XmlDocument Value { get; set; }

		public bool Success { get; set; }

		public Helpers.Concurrent.IObservableList<IWebMeetingInfo> WebMeetings { get; set; }

		#endregion
	}
}
