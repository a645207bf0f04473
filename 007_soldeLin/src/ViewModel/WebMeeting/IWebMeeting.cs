/*
 * Contract for an editable web meeting: its kind, current sharing type, schedule, master key,
 * title and description, organizer and participant feature switches, invited participants and
 * documents. It raises property-change notifications, IsNew is read-only for callers, and Clear is
 * the one operation besides property access.
 */
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using System;
using System.ComponentModel;

namespace _soldeLin.ViewModel.WebMeeting
{
    public interface IWebMeeting : INotifyPropertyChanged
    {
        void Clear();

        WebMeetingType Type { get; set; }


        WebMeetingSharingType CurrentSharingType { get; set; }


        string Description { get; set; }


        string Duration { get; set; }

        IObservableList<IWebMeetingParticipantInfo> ExplicitConferenceParticipants { get; set; }


        string MasterKey { get; set; }


        bool IsNew { get;  }


        string Name { get; set; }


        bool NeedAccount { get; set; }


        bool OrganizerAudio { get; set; }

        bool OrganizerTextChat { get; set; }


        bool OrganizerVideo { get; set; }


        bool ParticipantAudio { get; set; }


        bool ParticipantController { get; set; }


        bool ParticipantHost { get; set; }

        bool ParticipantTextChat { get; set; }


        bool ParticipantVideo { get; set; }


        string ActiveDocument { get; set; }


        string OpenLinkUrl { get; set; }


        /// <summary>
        /// Nullable, so a meeting may lack a start date, unlike the non-nullable
        /// IWebMeetingInfo.StartDate.
        /// </summary>
        DateTimeOffset? StartDate { get; set; }
        IItemObservableList<IDocument> Documents { get; set; }
    }
}
