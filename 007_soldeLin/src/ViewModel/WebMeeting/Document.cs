/*
 * Holds one web meeting document's name, path, size, timestamp and default flag as a bindable view
 * model. Each setter goes through SetField, with a lambda naming the property. ToString returns
 * Filename, so controls that show the object directly display its file name.
 */
using _soldeLin.Helpers.Concurrent;
using System;

namespace _soldeLin.ViewModel.WebMeeting
{
	public class Document : ViewModelBase, IDocument
	{
		#region IDocument

		private string _hashname;
		public string Hashname { get { return _hashname; } set { SetField(ref _hashname, value, () => Hashname); } }
		
		private string _filename;
		public string Filename { get { return _filename; } set { SetField(ref _filename, value, () => Filename); } }

		private string _path;
		public string Path { get { return _path; } set { SetField(ref _path, value, () => Path); } }

		private long _size;
		public long Size { get { return _size; } set { SetField(ref _size, value, () => Size); } }

		private DateTime _timestamp;
		public DateTime Timestamp { get { return _timestamp; } set { SetField(ref _timestamp, value, () => Timestamp); } }

		private bool _isDefault;
		public bool IsDefault { get { return _isDefault; } set { SetField(ref _isDefault, value, () => IsDefault); } }
		
		#endregion // IDocument

		public override string ToString()
		{
			return Filename;
		}
	}
}
