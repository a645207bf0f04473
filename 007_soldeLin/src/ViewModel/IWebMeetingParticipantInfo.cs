/*
 * Contract for a bindable meeting participant: identity, contact details, a participation flag,
 * phone-book contact type and image, and a search-match mask; INotifyPropertyChanged lets views
 * follow edits to any of them.
 */
using MyPhone.Notifications;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{
    public interface IWebMeetingParticipantInfo : INotifyPropertyChanged
    {
        String Email { get; set; }
  
        String ExtensionNumber { get; set; }
     
        String FullName { get; set; }
    
        String FullNameReverse { get; set; }
    
        int ID { get; set; }
    
        bool IsParticipating { get; set; }
   
        string ParticipantKey { get; set; }
  
        ContactType PhoneBookContactType { get; set; }

        ImageSource PhoneBookContactTypeImage { get; set; }
     
        WebMeetingParticipantInfo.MetricMask SearchWebParticipantMetric { get; set; }
    }
}
