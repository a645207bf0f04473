/*
 * Reads comma-delimited rows from a file and turns them into participants keyed by email. The file
 * is either chosen in a file dialog or given by path. ReadRows with no argument opens the dialog
 * and passes the chosen path to ReadRows(filename). RowsToUniqueParticipants takes the first two
 * fields of each row as display name and email, and drops rows that are too short, whose email
 * fails validation, or whose email EmailEqualityComparer matches to one already added.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using _soldeLin.ViewModel;
using _soldeLin.Converters;
using _soldeLin.Collections;


namespace _soldeLin.Helpers
{
	public static class ImportCSV
	{
		public static List<string[]> ReadRows()
		{
			var dialog = new OpenFileDialog
			{
				Filter = "CSV files|*.csv",
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), 
				RestoreDirectory = true
			};

			var rowsToReturn = new List<string[]>();

			// If the dialog is cancelled or the file name is empty, the list stays empty, so
			// callers get an empty list rather than null.
			if (dialog.ShowDialog().Value && !string.IsNullOrEmpty(dialog.FileName))
			{
				rowsToReturn = ReadRows(dialog.FileName);
			}

			return rowsToReturn;
		}

		public static OrderedHashSet<IWebMeetingParticipantInfo> RowsToUniqueParticipants(List<string[]> rows)
		{
			var participants = new OrderedHashSet<IWebMeetingParticipantInfo>(new EmailEqualityComparer());

			foreach (var row in rows)
			{
				// Fields after the second are ignored, and rows with fewer than two fields are
				// skipped.
				if (row.Length >= 2)
				{
					var displayName = row[0].Trim();
					var email = row[1].Trim();
					if (EmailStringConverter.IsValidEmail(email))
					{
						participants.Add(new WebMeetingParticipantInfo(displayName, email));
					}
				}
			}

			return participants;
		}

		public static List<string[]> ReadRows(string filename)
		{
			var rowsToReturn = new List<string[]>();
			try
			{
				using (var textFieldParser = new TextFieldParser(filename))
				{
					textFieldParser.TextFieldType = FieldType.Delimited;
					textFieldParser.Delimiters = new[] { "," };

					while (!textFieldParser.EndOfData)
					{
						// A line that cannot be parsed is skipped, and reading continues with the
						// next line.
						try
						{
							rowsToReturn.Add(textFieldParser.ReadFields());
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception e)
			{
				Log.Error("Exception while reading delimited file");
				Log.Error(e.Message);
			}
			return rowsToReturn;
		}

		public class EmailEqualityComparer : IEqualityComparer<IWebMeetingParticipantInfo>
		{
			public bool Equals(IWebMeetingParticipantInfo x, IWebMeetingParticipantInfo y)
			{
				// String equality here is ordinal and case-sensitive, so emails that differ only
				// in letter case count as different participants.
				return x.Email == y.Email;
			}

			public int GetHashCode(IWebMeetingParticipantInfo obj)
			{
				return obj.Email.GetHashCode();
			}
		}
	}
}
