using System.Collections.Generic;
using MyPhone.Notifications;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The voicemail greetings of the user on the server: the greeting files uploaded to the
    /// greetings folder (FileNames) and the file chosen for each slot (GreetingFiles: 0 the
    /// default greeting, then Available, Away, Out of office, Custom 1 and Custom 2; empty for
    /// the system greeting).
    /// </summary>
    public class GreetingsVM : BaseNotifyPropertyChanged
    {
        private static readonly GreetingsVM _instance = new GreetingsVM();

        private GreetingsVM()
        {
        }

        public static GreetingsVM Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Null until the folder has been read.
        /// </summary>
        public List<string> FileNames { get; private set; }

        /// <summary>
        /// Null until the greetings have been read.
        /// </summary>
        public string[] GreetingFiles { get; private set; }

        /// <summary>
        /// Reads the greetings folder, then the chosen greetings; the handler hears whether both
        /// answers came.
        /// </summary>
        public void RefreshGreetings(RequestHelper.RequestResultHandler handler)
        {
            RequestHelper.RunRequestAsync(new RequestGetFolder { Folder = UsersFolder.GreetingsFolder }, (success, msg) =>
            {
                var folder = msg as ResponseGetFolder;
                if (!success || folder == null)
                {
                    handler?.Invoke(false, msg);
                    return;
                }
                FileNames = new List<string>(folder.Files);
                OnPropertyChanged("FileNames");

                RequestHelper.RunRequestAsync(new RequestGetGreetings(), (successGreetings, msgGreetings) =>
                {
                    var greetings = msgGreetings as ResponseGreetings;
                    if (successGreetings && greetings != null)
                    {
                        GreetingFiles = ToSlots(greetings);
                        OnPropertyChanged("GreetingFiles");
                    }
                    handler?.Invoke(successGreetings && greetings != null, msgGreetings);
                });
            });
        }

        /// <summary>
        /// Sets the file of one slot (empty for the system greeting) and keeps the others as they
        /// are; the slot is updated here once the server accepted it.
        /// </summary>
        public void RunSetGreeting(int slot, string fileName, RequestHelper.RequestResultHandler handler)
        {
            var slots = GreetingFiles != null ? (string[])GreetingFiles.Clone() : new string[6];
            slots[slot] = fileName ?? string.Empty;
            var request = new RequestSetGreetings
            {
                Default = slots[0],
                Available = slots[1],
                Away = slots[2],
                OutOfOffice = slots[3],
                Custom1 = slots[4],
                Custom2 = slots[5]
            };
            RequestHelper.RunRequestAsync(request, (success, msg) =>
            {
                if (success)
                {
                    GreetingFiles = slots;
                    OnPropertyChanged("GreetingFiles");
                }
                handler?.Invoke(success, msg);
            });
        }

        public static string[] ToSlots(ResponseGreetings greetings)
        {
            return new[] { greetings.Default, greetings.Available, greetings.Away, greetings.OutOfOffice, greetings.Custom1, greetings.Custom2 };
        }
    }
}
