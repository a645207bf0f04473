/*
 * Builds the text of a single-event iCalendar file and lets the user save it through a Save File
 * dialog. GenerateIcsCalendarFile assembles the VCALENDAR lines with UTC timestamps and a fresh
 * GUID as UID. GetIcsFileName derives a default file name from the event title, which SaveFile
 * then offers before writing the text to whatever path the user picks.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace _soldeLin.ViewModel.Conferences
{
    static class IcsFileUtils
    {
        public static bool SaveFile(string filename, string text)
        {
            var dialog = new SaveFileDialog
            {
                Filter = "iCalendar (*.ics)|*.ics",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                RestoreDirectory = true
            };
            dialog.FileName = filename;
            // ShowDialog returns a nullable bool. Cancelling or closing the dialog gives false or
            // null, and the method then returns false without writing anything.
            if (dialog.ShowDialog() == true)
            {
                if (!string.IsNullOrEmpty(dialog.FileName))
                {
                    File.WriteAllText(dialog.FileName, text);
                    return true;
                }
            }
            return false;
        }

        public static string GenerateIcsCalendarFile(string description, string location, string title, DateTime rawStart, TimeSpan duration)
        {
            string[] icsLines = new string[] {
                "BEGIN:VCALENDAR",
                "VERSION:2.0",
                "PRODID:winclient3cx",
                "BEGIN:VEVENT",
                "DTSTAMP:"+ getTimeCreated(),
                "UID:"+ Guid.NewGuid(),
                "CLASS:PUBLIC",
                "DESCRIPTION:" + formatIcsText(description, 10000),
                "DTSTART:" + ToUniversalTime(rawStart),
                "DTEND:" + ToUniversalTime(rawStart + duration),
                "LOCATION:" + formatIcsText(location, 64),
                "SUMMARY:" + formatIcsText(title, 10000),
                "TRANSP:TRANSPARENT",
                "END:VEVENT",
                "END:VCALENDAR"
            };
            // Lines are joined with CRLF, as iCalendar uses. No line break follows END:VCALENDAR,
            // and long lines are not folded.
            return string.Join("\r\n", icsLines);
        }


        public static string GetIcsFileName(string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return "event.ics";
            }
            // Removes every run of characters outside \w, so "Team sync: Q3!" becomes
            // "TeamsyncQ3.ics". A title made only of such characters yields just ".ics".
            var rgx = new Regex(@"[^\w]+");
            return rgx.Replace(title, "") + ".ics";
        }

        private static string formatIcsText(string str, int maxLength)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // crear line does not support line breaks. Replace by a visual ascii slash n
            str = str.Replace("\r", ""); 
            // For example, "a\r\nb" becomes a, backslash, n, b: a literal backslash-n that
            // iCalendar text reads as a newline. Truncation to maxLength happens after this
            // escaping.
            str = str.Replace("\n", "\\n");
            if (str.Length > maxLength)
            {
                str = str.Substring(0, maxLength);
            }
            return str;
        }

        private static String getTimeCreated()
        {
            return ToUniversalTime(DateTime.UtcNow);
        }
        private static string ToUniversalTime(DateTime date)
        {
            // A DateTime of Unspecified kind is treated as local time before conversion, and one
            // already in UTC passes unchanged. The trailing Z marks the result as UTC.
            return date.ToUniversalTime().ToString("yyyyMMddTHHmmssZ");
        }
    }
}
