/*
 * Bindable record of one meeting document: file and hash names, path, size as a long, timestamp
 * and a default flag.
 */
using System;
using System.ComponentModel;

namespace _soldeLin.ViewModel.WebMeeting
{
    public interface IDocument : INotifyPropertyChanged
    {
        string Filename { get; set; }


        string Hashname { get; set; }

       
        string Path { get; set; }


        long Size { get; set; }
  
        DateTime Timestamp { get; set; }

        bool IsDefault { get; set; }
    }
}
