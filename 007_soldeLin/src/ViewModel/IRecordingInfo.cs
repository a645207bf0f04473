/*
 * Declares a recording entry with file name, recorded date and source, the source's phone-book
 * names, and read-only display strings.
 */
using System;
using System.ComponentModel;

namespace _soldeLin.ViewModel
{
    public interface IRecordingInfo 
    {       
        string DisplayDate { get; }
        string DisplayName { get; set; }
        string FileName { get; set; }
        DateTime RecordedDate { get; set; }
        string Source { get; set; }
        string SourceFullDisplayName { get; }
        string SourcePhoneBookCompanyName { get; set; }
        string SourcePhoneBookFirstName { get; set; }
        string SourcePhoneBookLastName { get; set; }
    }
}
