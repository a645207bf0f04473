/*
 * Turns lists of web-meeting participants into requests for the meeting web API, and turns its XML
 * replies back into participant objects. Adding and deleting both drop the organizer first, found
 * by comparing each email with WebMeetingCredentials.UserName. When nobody is left, both report
 * success with an empty XmlDocument and send no request. Adding sends a hand-built XML body as the
 * single 'request' parameter of a 'createkey' call, while deleting sends the master key and a
 * pipe-joined list of participant keys to 'deletekey'. Parsing reads
 * /reply/participants/participant nodes, and AssignMeetingUsers uses it to replace a meeting's
 * explicit participant list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using _soldeLin.Converters;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Linq;
using System;

namespace _soldeLin.ViewModel.WebMeeting
{
    public class ParticipantOperations
    {
        public static bool NotOrganizerByEmail(IWebMeetingParticipantInfo x)
        {
            return !(String.Compare(x.Email, WebMeetingCredentials.UserName, StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        public Response AddParticipants(string masterKey, IEnumerable<IWebMeetingParticipantInfo> participants)
        {
            var invitees = participants.Where(NotOrganizerByEmail).ToList();
            if (invitees.Count == 0)
                return new Response { Success = true, Value = new XmlDocument() };

            var xml = GetXmlRequestForAddingParticipants(masterKey, invitees);

            // An empty string from the builder means either that there was no master key or that
            // building failed. Both cases get the same failure response with a localized message.
            if (!string.IsNullOrEmpty(xml))
                return WebMeetingApi.ProcessWebRequest("createkey", WebMeetingApi.NORMAL_TIMEOUT,
                    new Parameter("request", xml));

            return new Response { Success = false, Message = Application.Current.TryFindResource("WebMeeting_AddParticipant_Empty").ToString() };
        }

        string GetXmlRequestForAddingParticipants(string masterKey, IEnumerable<IWebMeetingParticipantInfo> allParticipants)
        {
            XDocument xdoc = null;
            string str = string.Empty;

            // Without a master key nothing is built, and the empty string is returned.
            if (!string.IsNullOrEmpty(masterKey))
            {
                try
                {
                    xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                        new XElement("request",
                                        new XElement("method", "createkey"),
                                        new XElement("parameters")));

                    xdoc.Element("request").Element("parameters").Add(new XElement("masterkey", masterKey));
                    foreach (var item in allParticipants)
                    {
                        var xParticipant = new XElement("participant",
                            new XElement("email", item.Email),
                            new XElement("name", item.FullName),
                            new XElement("language", ResourceManager.WebMeetingCurrentLanguage));

                        xdoc.Element("request").Element("parameters").Add(xParticipant);
                    }

                    // XDocument.ToString() leaves out the XML declaration, so the declaration is
                    // written by hand in front of the element text.
                    str = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xdoc.ToString();
                }
                catch (Exception ex)
                {
                    Log.Error("Error occurred when trying to get xml request for adding multiple participants");
                    Log.Exception(ex);
                }
            }
            return str;
        }

        public static ObservableCollection<IWebMeetingParticipantInfo> ParseParticipants(XmlDocument doc)
        {
            var list = new ObservableCollection<IWebMeetingParticipantInfo>();
            try
            {
                var nodeList = doc.SelectNodes("/reply/participants/participant");
                if (nodeList != null && nodeList.Count > 0)
                {
                    foreach (XmlNode xPart in nodeList)
                    {
                        var item = new WebMeetingParticipantInfo();
                        foreach (XmlNode xItem in xPart.ChildNodes)
                        {
                            if(xItem.InnerXml == null) 
                                continue;

                            switch (xItem.Name)
                            {
                                case "email":
                                    item.Email = xItem.InnerText;
                                    break;

                                case "name":
                                    item.FullName = xItem.InnerText;
                                    break;

                                case "key":
                                    item.ParticipantKey = xItem.InnerText;
                                    break;
                            }
                        }

                        // Children other than email, name and key are ignored, and a participant
                        // whose email fails EmailStringConverter.IsValidEmail is left out of the
                        // result.
                        if (EmailStringConverter.IsValidEmail(item.Email))
                            list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the participants parsed before it are still returned.
                Log.Error("Error occurred when trying to get users from xml response");
                Log.Exception(ex);
            }
            return list;
        }

        public static void AssignMeetingUsers(IWebMeeting Conference, XmlDocument xml)
        {
            // The list is cleared first, so a reply with no valid participants leaves the meeting
            // with none. The organizer is filtered out here because ParseParticipants keeps it.
            Conference.ExplicitConferenceParticipants.Clear();

            var users = ParseParticipants(xml);
            foreach (var item in users)
            {
                if (String.Compare(item.Email, WebMeetingCredentials.UserName, StringComparison.InvariantCultureIgnoreCase) != 0)
                    Conference.ExplicitConferenceParticipants.Add(item);
            }
        }

        public static IParameter ParticipantsToParticipantKey(IEnumerable<IWebMeetingParticipantInfo> participants)
        {
            // Keys are joined with '|': participants with keys 'k1' and 'k2' give the parameter
            // key=k1|k2.
            return new Parameter("key", string.Join("|", participants.Select(x => x.ParticipantKey)));
        }

        public static Response DeleteParticipants(string masterKey, IEnumerable<IWebMeetingParticipantInfo> participants)
        {
            // The organizer is never sent for deletion; only the remaining participants' keys go
            // to 'deletekey'.
            var toDel = participants.Where(NotOrganizerByEmail).ToList();
            if (toDel.Count == 0)
                return new Response { Success = true, Value = new XmlDocument() };

            return WebMeetingApi.ProcessWebRequest("deletekey", WebMeetingApi.NORMAL_TIMEOUT,
                                          new Parameter("masterkey", masterKey),
                                          ParticipantsToParticipantKey(toDel));
        }
    }
}
