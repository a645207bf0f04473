/*
 * Declares a voicemail entry with caller, duration as int and as a string, file, id, new flag,
 * folder, and both ReceivedAt and ReceivedAtLocal. It also has actions to play it and to mark it
 * heard.
 */
using System;
using MyPhone.Notifications;
using DateTime = System.DateTime;

namespace _soldeLin.ViewModel
{
    public interface IVoicemailInfo
    {
        string CallerFullDisplayName { get; }
        string CallerID { get; set; }
        string CallerName { get; set; }
        int Duration { get; set; }
        string DurationString { get; }
        string FileName { get; set; }
        int ID { get; set; }
        bool IsNew { get; set; }

        DateTime ReceivedAt { get; set; }
        DateTime ReceivedAtLocal { get; set; }
        UsersFolder UserFolder { get; set; }

        void PlayOnPhone();        
        void PlayVoicemail();   
        void SetVoiceMailHeard(bool isHeard);
    }
}
