/*
 * Static command handlers for the web meeting screens: adding and removing documents, and opening,
 * editing, scheduling and re-inviting a meeting. Each handler works on the shared
 * CurrentWebMeeting.Instance or on the meeting it is given. It runs its local checks first and
 * only then sends a request through RequestHelper.RunWebMeetingRequestAsync with a callback. While
 * a meeting IsNew, documents live only in the local list. After that, uploads and removals go to
 * the server, and AsyncResultHandler either shows the documents view or shows the server message.
 * AddDocument, RemoveDocument and the string JoinWebMeeting catch and log their errors instead of
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using _soldeLin.Helpers;
using System.Windows;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.AppWindows;

namespace _soldeLin.ViewModel.WebMeeting
{
    public static class ExecuteCommands
    {
        /// <summary>
        /// Inclusive bounds for the parsed duration checked in _ValidateData.
        /// </summary>
        private const int minDuration = 0;
        private const int maxDuration = 1440;

        public static void AddDocument(object argument)
        {
            try
            {
                var dialog = new Microsoft.Win32.OpenFileDialog
                {
                    Filter = "Supported Files|*.shr;*.jpg;*.gif;*.png;*.bmp;*.wil;*.dicom|Images|*.jpg;*.gif;*.png;*.bmp|All Files (*.*)|*.*",
                    CheckFileExists = true,
                    ReadOnlyChecked = true,
                    Multiselect = true,
                };
                // ShowDialog returns a nullable bool, so both cancel (false) and a closed dialog
                // (null) end the command with no change.
                if (dialog.ShowDialog() != true)
                {
                    return;
                }

                // One document is built per chosen path, with its size read from disk. If any
                // single file fails ValidateFiles, the whole selection is rejected.
                List<IDocument> files = CreateFileDocumentFromPath(dialog.FileNames);
                if (ValidateFiles(files))
                {                   
                    if (CurrentWebMeeting.Instance.IsNew)
                    {
                        // wms hasn't been created so we don't need to interact with the server
                        // and we can force the list to refresh
                        var newItems = CurrentWebMeeting.Instance.Documents;
                        foreach (var item in files)
                        {
                            var file = item;

                            // An entry with the same path is replaced rather than duplicated, so
                            // picking a file twice keeps one item with the fresh size and
                            // timestamp.
                            var oldItem = newItems.FirstOrDefault(x => x.Path == file.Path);
                            if (oldItem != null)
                            {
                                newItems.Remove(oldItem);
                            }

                            newItems.Add(file);
                        }
                    }
                    else
                    {
                        // For a meeting already on the server, the whole validated batch goes out
                        // in one async request. AsyncResultHandler receives the response.
                        RequestHelper.RunWebMeetingRequestAsync(new DocumentOperations(CurrentWebMeeting.Instance).UploadDocumentAndRefreshList,
                                              files, AsyncResultHandler, Application.Current.TryFindResource("Msg_SendingRequest").ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, such as a failed file read or a non-numeric maxfilesize reply, is
                // only logged; the user sees no dialog.
                Log.Error("Error adding a document");
                Log.Error(exc.Message);
            }
        }

        /// <summary>
        /// Message window titled with the application title and owned by the main window.
        /// </summary>
        private static void Notify(string message)
        {
            new MessageWindow(Application.Current.TryFindResource("MainTitle").ToString(),
                              message,
                              Application.Current.MainWindow,
                              false).Show();
        }

        /// <summary>
        /// Checks stop at the first offending file: any empty file first, then any file over the
        /// server limit. Only that one file's name appears in the message.
        /// </summary>
        private static bool ValidateFiles(IEnumerable<IDocument> files)
        {
            var doc = files.FirstOrDefault(x => x.Size == 0);
            if (doc != null)
            {
                Notify(string.Format(Application.Current.TryFindResource("WebMeeting_Upload_Zerosize").ToString(), doc.Filename));
                return false;
            }

            // The server is asked on every call. A result of -1 means the request failed, and the
            // size-limit check is then skipped.
            var maxUploadSize = GetMaxUploadSize();
            if (maxUploadSize != -1)
            {
                doc = files.FirstOrDefault(x => x.Size > maxUploadSize);
                if (doc != null)
                {
                    Notify(
                        string.Format(Application.Current.TryFindResource("WebMeeting_Upload_Toobig").ToString(), doc.Filename,
                                      FormatBytes(doc.Size), FormatBytes(maxUploadSize)));
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Picks the largest unit the size strictly exceeds, starting at 1024^3 and shifting right
        /// by 10 bits per step. Example: 1536 fails the Gb and Mb tests, passes 1536 &gt; 1024 and
        /// prints "1.5 Kb". Exactly 1024 fails the Kb test and prints "1024 Bytes".
        /// </summary>
        private static string FormatBytes(long bytes)
        {
            string[] suffixes = { "Gb", "Mb", "Kb", "Bytes" };
            long baseValue = (long)Math.Pow(1024, suffixes.Length - 1);
            foreach (string suffix in suffixes)
            {
                if (bytes > baseValue)
                {
                    return String.Format("{0:##.##} {1}", decimal.Divide(bytes, baseValue), suffix);
                }

                baseValue >>= 10;
            }
            return "0 Bytes";
        }

        private static long GetMaxUploadSize()
        {
            Response response = WebMeetingApi.ProcessWebRequest("maxfilesize", WebMeetingApi.NORMAL_TIMEOUT);

            if (!response.Success)
            {
                return -1;
            }

            // The limit is read from the reply's maxfilesize node. Text that int.Parse rejects
            // throws out through ValidateFiles to AddDocument's catch.
            return int.Parse(XmlHelper.GetSingleNodeValue(response.Value, "maxfilesize"));
        }

        /// <summary>
        /// Accepts a single document or any sequence of objects, keeping only its IDocument items.
        /// Any other argument yields null, which RemoveDocument treats as nothing to do.
        /// </summary>
        private static IEnumerable<IDocument> GetDocuments(object argument)
        {
            if (argument is IDocument) 
            {
                return new List<IDocument> { (IDocument)argument };
            }

            var list = argument as IEnumerable<object>;
            if (list != null)
            {
                return list.OfType<IDocument>();
            }

            return null;
        }

        public static void RemoveDocument(object argument)
        {
            try
            {
                var documents = GetDocuments(argument);
                if (documents == null)
                {
                    return;
                }

                var oldDocuments = new List<IDocument>();
                foreach (var doc in documents)
                {
                    // A document with no Hashname, or any document of a meeting not yet created,
                    // is dropped from the local list directly. All the others are gathered for one
                    // server request.
                    if (string.IsNullOrEmpty(doc.Hashname) ||
                        CurrentWebMeeting.Instance.IsNew)
                    {
                        // this is a document that hasn't been uploaded

                        CurrentWebMeeting.Instance.Documents.Remove(doc);
                    }
                    else
                    // this is an uploaded document
                    {
                        oldDocuments.Add(doc);
                    }
                }

                // No request is sent when every selected document was local.
                if (oldDocuments.Count > 0)
                {
                    RequestHelper.RunWebMeetingRequestAsync(new DocumentOperations(CurrentWebMeeting.Instance).RemoveDocumentAndRefreshList,
                                              oldDocuments, AsyncResultHandler, Application.Current.TryFindResource("Msg_SendingRequest").ToString());
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error removing a document");
                Log.Error(exc.Message);
            }
        }

        /// <summary>
        /// Only a ControlInView value switches the view; any other argument is ignored.
        /// </summary>
        public static void ShowView(object argument)
        {
            if (argument is ControlInView)
            {
                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs((ControlInView) argument));
            }
        }

        public static void JoinWebMeeting(string masterKey)
        {
            try
            {
                // Only the host of the configured meeting URL is kept. The scheme is forced to
                // https, the path becomes join followed by the master key, and Process.Start
                // receives the result.
                var host = new Uri(WebMeetingCredentials.WebMeetingUrl).Host;
                var link = @"https://" + host + @"/join/" + masterKey;
                var url = new Uri(link);
                var process = new ProcessStartInfo(url.AbsoluteUri);
                Process.Start(process);
            }
            catch (Exception exc)
            {
                Log.Error("Error joining the web meeting");
                Log.Error(exc.Message);
            }
        }

        /// <summary>
        /// Command-bound overload; an argument that is not a meeting does nothing.
        /// </summary>
        public static void JoinWebMeeting(object argument)
        {
            var confInfo = argument as IWebMeetingInfo;
            if (confInfo != null)
            {
                JoinWebMeeting(confInfo.MasterKey);
            }
        }

        public static void EditWebMeeting(object argument)
        {
            var confInfo = argument as IWebMeetingInfo;
            if (confInfo == null)
            {
                return;
            }

            // The shared meeting is cleared before the async load, so SetMeetingDetails fills an
            // empty instance. Success shows the explicit scheduling view, failure shows the server
            // message, and a null response is ignored.
            CurrentWebMeeting.Instance.Clear();

            RequestHelper.RunWebMeetingRequestAsync(new WebMeetingOperations(CurrentWebMeeting.Instance).SetMeetingDetails,
                argument,
                response =>
                {
                    if (response != null)
                    {
                        if (response.Success)
                        {
                            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleExplicit));
                        }
                        else
                        {
                            Notify(response.Message);
                        }
                    }
                }, 
                Application.Current.TryFindResource("Msg_SendingRequest").ToString());
        }

        public static void SendWebMeetingEmails(object argument)
        {
            var confInfo = argument as IWebMeetingInfo;

            // Invitations can only be resent for a meeting with a master key. The send-to-all
            // action is handed to the confirmation window rather than run here.
            if (confInfo != null && !string.IsNullOrEmpty(confInfo.MasterKey))
            {
                new MessageWindow(Application.Current.TryFindResource("WebMeeting_Resent").ToString(),
                                  Application.Current.TryFindResource("WebMeeting_ResentDialog").ToString(),
                                  App.GetMainWindow(),
                                  true).ShowFakeDialog(() => WebMeetingOperations.SendEmailInviteToAll(confInfo.MasterKey), null);
            }
        }

        /// <summary>
        /// The checks run in this order, and each one can end the call: web meeting availability,
        /// then required fields and duration, then unique participant emails. The caller's command
        /// runs only after a successful schedule or change, with the meeting as its parameter.
        /// </summary>
        public static void CreateWebMeetingCallback(IWebMeeting meeting, System.Windows.Input.ICommand command)
        {
            if (!WebMeetingCredentials.CanUseWebMeeting)
            {
                return;
            }

            if (!_ValidateData(meeting))
            {
                return;
            }

            IObservableList<IWebMeetingParticipantInfo> participants = meeting.ExplicitConferenceParticipants;
            if (!WebMeetingOperations.ValidateUniqueEmailParticipants(participants))
            {
                return;
            }

            RequestHelper.RunWebMeetingRequestAsync(new WebMeetingOperations(meeting).ScheduleOrChangeMeeting,
                                             null,
                                             (response =>
                                                 {
                                                     if (response != null)
                                                     {
                                                         if (response.Success)
                                                         {
                                                             if (command != null)
                                                                 command.Execute(meeting);
                                                         }
                                                         else
                                                         {
                                                             Notify(response.Message);
                                                         }
                                                     }
                                                 }
                                                  ),
                                             Application.Current.TryFindResource("Msg_SendingRequest").ToString());
        }

        /// <summary>
        /// Returns -1 for text that is not an integer. That is below minDuration, so a blank or
        /// non-numeric duration is rejected like an out-of-range one.
        /// </summary>
        private static int GetInt(string p)
        {
            int result;
            bool ok = Int32.TryParse(p, out result);
            if (!ok)
            {
                return -1;
            }

            return result;
        }

        private static bool _ValidateData(IWebMeeting meeting)
        {
            if (string.IsNullOrEmpty(meeting.Name))
            {
                Notify(Application.Current.TryFindResource("WebMeeting_Schedule_ErrorNoName").ToString());
                return false;
            }

            if (string.IsNullOrEmpty(meeting.Description))
            {
                Notify(Application.Current.TryFindResource("WebMeeting_Schedule_ErrorNoDescription").ToString());
                return false;
            }

            // Start date checks apply only to new meetings, so an existing meeting may keep a
            // start date that has already passed.
            if (meeting.IsNew)
            {
                if (!meeting.StartDate.HasValue)
                {
                    Notify(Application.Current.TryFindResource("WebMeeting_Schedule_ErrorNoDates").ToString());
                    return false;
                }

                if (DateTimeOffset.Compare(meeting.StartDate.Value, DateTimeOffset.Now) < 0)
                {
                    Notify(Application.Current.TryFindResource("WebMeeting_StartDateValidationMsg").ToString());
                    return false;
                }
            }

            // Example: "90" passes, while "1441" and "abc" (parsed as -1) both show the invalid
            // duration message.
            int duration = GetInt(meeting.Duration);
            if (duration < minDuration || duration > maxDuration)
            {
                Notify(Application.Current.TryFindResource("WebMeeting_ErrorInvalidDuration").ToString());
                return false;
            }

            return true;
        }

        private static List<IDocument> CreateFileDocumentFromPath(string[] paths)
        {
            var files = new List<IDocument>();
            foreach (var item in paths)
            {
                files.Add(CreateFileDocumentFromPath(item));
            }
            return files;
        }

        /// <summary>
        /// Size and timestamp come from the file on disk at selection time; no Hashname is assigned
        /// here.
        /// </summary>
        private static IDocument CreateFileDocumentFromPath(string path)
        {
            var fi = new FileInfo(path);

            return new Document
                {
                    Path = path,
                    Filename = fi.Name,
                    Timestamp = fi.LastWriteTime,
                    Size = fi.Length
                };
        }

        /// <summary>
        /// Shared callback for document uploads and removals; a null response does nothing.
        /// </summary>
        private static void AsyncResultHandler(Response response)
        {
            if (response != null)
            {
                if (response.Success)
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleDocuments));
                }
                else
                {
                    Notify(response.Message);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a sharing type with its text value.
    /// </summary>
    public class MeetingSharingType
    {
        public WebMeetingSharingType SharingType { get; set; }

        public string Value { get; set; }

        public MeetingSharingType(WebMeetingSharingType sharingType, string value)
        {
            SharingType = sharingType;
            Value = value;
        }
    }

}
