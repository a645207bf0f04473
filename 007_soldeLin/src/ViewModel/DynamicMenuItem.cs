/*
 * Bindable menu entry that extends the icon-and-text content with a hint, command, command
 * parameter, description, second icon, enabled flag and nested child items, so menus can be built
 * as a tree of these objects. Each setter raises a notification only when the value differs.
 * CommandParameter, typed object, and Command, an interface, are compared by reference, so an
 * equal but distinct instance still counts as a change.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{
	public class DynamicMenuItem : ButtonContent
	{
		private ImageSource multipleParticipantsIcon;
		private object _commandParameter;
		private string _commandDescription;
		private string _hint;
		private ICommand _command;
		/// <summary>
		/// Starts true, so a new item is enabled until set otherwise.
		/// </summary>
		private bool isEnabled = true;

		public string Hint
		{
			get { return _hint; }

			set
			{
				if (_hint != value)
				{
					_hint = value;
					OnPropertyChanged("Hint");
				}
			}
		}

		public string CommandDescription
		{
			get { return _commandDescription; }

			set
			{
				if (_commandDescription != value)
				{
					_commandDescription = value;
					OnPropertyChanged("CommandDescription");
				}
			}
		}

		public object CommandParameter
		{
			get { return _commandParameter; }

			set
			{
				if (_commandParameter != value)
				{
					_commandParameter = value;
					OnPropertyChanged("CommandParameter");
				}
			}
		}

		public ICommand Command
		{
			get { return _command; }

			set
			{
				if (_command != value)
				{
					_command = value;
					OnPropertyChanged("Command");
				}
			}
		}

        public ImageSource MultipleParticipantsIcon
        {
            get
            { 
                return multipleParticipantsIcon; 
            }

            set
            {
                if (multipleParticipantsIcon != value)
                {
                    multipleParticipantsIcon = value;
                    OnPropertyChanged("MultipleParticipantsIcon");
                }
            }
        }

		public bool IsEnabled
		{
			get { return isEnabled; }

			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					OnPropertyChanged("IsEnabled");
				}
			}
		}

		private ObservableCollection<DynamicMenuItem> subItems;
		public ObservableCollection<DynamicMenuItem> SubItems
		{
			// Always returns a collection: a null field, whether initially or after being set to
			// null, is replaced by a new empty one on the next read, without any notification.
			get { return subItems ?? (subItems = new ObservableCollection<DynamicMenuItem>()); }
			set
			{
				if (subItems != value)
				{
					subItems = value;
					OnPropertyChanged("SubItems");
				}
			}
		}
	}
}
