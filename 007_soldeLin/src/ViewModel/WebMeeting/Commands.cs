/*
 * Exposes the web-meeting actions as static ICommand properties for binding, each backed by a
 * Telerik DelegateCommand created once in a static readonly field. Most commands pass their
 * parameter straight to the matching ExecuteCommands method. The commands that create meetings all
 * go through ExecuteCommands.CreateWebMeetingCallback, handing it a meeting and an ICommand.
 * Instant meetings get a freshly built meeting, while scheduling and starting now use the shared
 * CurrentWebMeeting.Instance. The commands for scheduling and starting now build that ICommand
 * inline, and when it runs it switches the UI back to the ConferencesMain view.
 */
using System.Windows;
using System.Windows.Input;
using _soldeLin.Helpers;
using Parameter = _soldeLin.ViewModel.WebMeeting.Parameter;
using Response = _soldeLin.ViewModel.Response;

namespace _soldeLin.ViewModel.WebMeeting
{
    public static class Commands
    {
        public static ICommand AddDocument
        {
            get
            {
                return _addDocument;
            }
        }

        public static ICommand RemoveDocument
        {
            get
            {
                return _removeDocument;
            }
        }

        /// <summary>
        /// Both document commands keep no state of their own; the binding's command parameter goes
        /// straight to the ExecuteCommands method.
        /// </summary>
        static readonly ICommand _addDocument = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.AddDocument);
        static readonly ICommand _removeDocument = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.RemoveDocument);

        public static ICommand ShowView
        {
            get
            {
                return _showView;
            }
        }

        public static ICommand EditWebMeeting
        {
            get
            {
                return _editWebMeeting;
            }
        }

        public static ICommand SendWebMeetingEmails
        {
            get
            {
                return _sendWebMeetingEmails;
            }
        }

        public static ICommand JoinWebMeeting
        {
            get
            {
                return _joinWebMeeting;
            }
        }

        public static ICommand CreateInstantWebMeeting
        {
            get
            {
                return _createInstantWebMeeting;
            }
        }

         public static ICommand ScheduleConference
        {
            get
            {
                return _scheduleConference;
            }
        }

         public static ICommand StartNow
        {
             get
             {
                 return _startNow;
             }
        }

         static readonly ICommand _showView = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.ShowView);
         static readonly ICommand _editWebMeeting = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.EditWebMeeting);

         static readonly ICommand _sendWebMeetingEmails = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.SendWebMeetingEmails);

         static readonly ICommand _joinWebMeeting = new Telerik.Windows.Controls.DelegateCommand(ExecuteCommands.JoinWebMeeting);      

         /// <summary>
         /// Builds a new meeting with no master key on every run. The name and description are
         /// looked up from application resources under the instant-meeting keys, and audio, video
         /// and text chat are switched on for both organizer and participants. The command
         /// parameter is passed on as the callback only if it is itself an ICommand; any other
         /// parameter becomes null.
         /// </summary>
         static readonly ICommand _createInstantWebMeeting =
         new Telerik.Windows.Controls.DelegateCommand(
             (x) =>
                {
                    var conf =
                         new WebMeeting
                         {
                             Name = Application.Current.TryFindResource("WebMeetingInstantName").ToString(),
                             Description =
                                 Application.Current.TryFindResource("WebMeetingInstantDescription")
                                            .ToString(),
                             ParticipantAudio = true,
                             ParticipantVideo = true,
                             ParticipantTextChat = true,

                             OrganizerAudio = true,
                             OrganizerVideo = true,
                             OrganizerTextChat = true
                         };

                    ExecuteCommands.CreateWebMeetingCallback(conf, x as ICommand);
                });

        static readonly ICommand _scheduleConference =
         new Telerik.Windows.Controls.DelegateCommand(
             (x) =>
             {                  
                 // Scheduling submits the shared current meeting rather than a new one. Its
                 // callback ignores its argument and only raises the view change to
                 // ConferencesMain.
                 ExecuteCommands.CreateWebMeetingCallback(CurrentWebMeeting.Instance, 
                     new Telerik.Windows.Controls.DelegateCommand((y) =>
                     { Biz.Instance.OnControlInViewChanged(
                         new ControlInViewEventArgs(ControlInView.ConferencesMain)); }));
             });

        static readonly ICommand _startNow =
        new Telerik.Windows.Controls.DelegateCommand(
            (x) =>
            {
                ExecuteCommands.CreateWebMeetingCallback(CurrentWebMeeting.Instance,
                    new Telerik.Windows.Controls.DelegateCommand((y) => 
                    { 
                        // The callback's argument is expected to be the meeting. If it is not an
                        // IWebMeeting, the join step is skipped but the view still switches.
                        var conf = y as IWebMeeting;
                        if (conf != null) 
                            ExecuteCommands.JoinWebMeeting(conf.MasterKey);

                        Biz.Instance.OnControlInViewChanged(
                            new ControlInViewEventArgs(
                                ControlInView.ConferencesMain));
                    }));
            });
    }
}
