/*
 * Bundles a method name with its timeout, parameter list and an optional busy indicator for
 * reporting progress.
 */
using System.Collections.Generic;

namespace _soldeLin.ViewModel.WebMeeting
{
    public class WebMeetingRequestParameters
    {
        public WebMeetingRequestParameters(string methodName, int timeOut, List<IParameter> _params)
        {
            MethodName = methodName;
            TimeOut = timeOut;
            Params = _params;
        }

        public string MethodName { get; private set; }
        public int TimeOut { get; private set; }
        public List<IParameter> Params { get; private set; }
        /// <summary>
        /// Unlike the other values, the indicator is set after construction and may stay unset.
        /// </summary>
        public IBusyIndicator BusyIndicator { get; set; }
    }
}
