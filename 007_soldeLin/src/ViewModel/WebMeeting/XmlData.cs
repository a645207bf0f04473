/*
 * Fetches three XML responses for one meeting (parameters, participants and file list) in sequence
 * using the same master-key parameter, and stops at the first request that fails.
 * GetInvalidResponse reports which response is unusable, IsValid wraps it, and the three document
 * properties expose each response's XML.
 */
using System.Xml;

namespace _soldeLin.ViewModel.WebMeeting
{
    class XmlData
    {
        private Response _parameters;
        private Response _users;
        private Response _documents;

        /// <summary>
        /// Requests run in a fixed order with the same timeout; an early return leaves every later
        /// field null.
        /// </summary>
        public XmlData(IParameter masterKeyParameter)
        {
            _parameters = WebMeetingApi.ProcessWebRequest("getparameters", WebMeetingApi.NORMAL_TIMEOUT, new IParameter[] { masterKeyParameter });
            if (!_parameters.Success)
            {
                return;
            }
            _users = WebMeetingApi.ProcessWebRequest("retrieveparticipants", WebMeetingApi.NORMAL_TIMEOUT, new IParameter[] { masterKeyParameter });
            if (!_users.Success)
            {
                return;
            }
            _documents = WebMeetingApi.ProcessWebRequest("meetingfilelist", WebMeetingApi.NORMAL_TIMEOUT, new IParameter[] { masterKeyParameter });
            if (!_documents.Success)
            {
                return;
            }
        }

        /// <summary>
        /// The null check covers fields skipped by the constructor's early returns.
        /// </summary>
        private bool IsValidResponse(Response response)
        {
            return response != null && response.Success;
        }

        public bool IsValid
        { 
            get
            {
                return GetInvalidResponse() == null;
            }
        }

        /// <summary>
        /// Checks in request order, so a failed response is returned before any null field it
        /// caused to be skipped; null means all three succeeded.
        /// </summary>
        public Response GetInvalidResponse()
        {
            if(!IsValidResponse(_parameters))
            {
                return _parameters;
            }
            if (!IsValidResponse(_users))
            {
                return _users;
            }
            if (!IsValidResponse(_documents))
            {
                return _documents;
            }
            return null;
        }

        /// <summary>
        /// Reads Value without a check, so a skipped request throws here; test IsValid first.
        /// </summary>
        public XmlDocument Parameters
        {
            get
            {
                return _parameters.Value;
            }
        }

        public XmlDocument Users
        {
            get
            {
                return _users.Value;
            }
        }

        public XmlDocument Documents
        {
            get
            {
                return _documents.Value;
            }
        }
    }
}
