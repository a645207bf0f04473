/*
 * Summary fields for one listed web meeting; the duration is text, unlike the typed start date.
 */
using System;

namespace _soldeLin.ViewModel
{
    public interface IWebMeetingInfo
    {
        String Duration { get; set; }
  
        string MasterKey { get; set; }
   
        string MeetingTitle { get; set; }
   
        DateTimeOffset StartDate { get; set; }
    }
}
