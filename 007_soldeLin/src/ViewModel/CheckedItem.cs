/*
 * Bindable item with an id, name and enabled flag: the setters go through SetField with a lambda
 * naming the property, while the constructor writes the fields directly and bypasses SetField.
 */
using System.Linq.Expressions;
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.ViewModel
{
	public class CheckedItem : ViewModelBase
	{
		private bool _enabled;
		private string _name;
		private string _id;

		public CheckedItem()
		{
		}

		public CheckedItem(string id, string name, bool enabled)
		{
			_id = id;
			_name = name;
			_enabled = enabled;
		}

		public string Id
		{
			get { return _id; }
			set { SetField(ref _id, value, () => Id); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { SetField(ref _enabled, value, () => Enabled); }
		}

		public string Name
		{
			get { return _name; }
			set { SetField(ref _name, value, () => Name); }
		}

		public override string ToString()
		{
			// Yields the id and flag only, e.g. "a1,True"; the name is left out.
			return _id + "," + _enabled;
		}
	}
}
