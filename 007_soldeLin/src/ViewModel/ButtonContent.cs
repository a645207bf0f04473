/*
 * Bindable icon-and-text pair: each setter stores a new value and calls OnPropertyChanged with the
 * property's name, and skips the notification when the value equals the current one.
 */
using System.Linq.Expressions;
using System.Windows.Media;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
	public class ButtonContent : BaseNotifyPropertyChanged
	{
		private ImageSource _icon;
		private string _text;

		public ImageSource Icon
		{
			get
			{ 
				return _icon;
			}

			set
			{
				if (_icon != value)
				{
					_icon = value;
					OnPropertyChanged("Icon");
				}
			}
		}

		public string Text
		{
			get
			{ 
				return _text; 
			}

			set
			{
				if (_text != value)
				{
					_text = value;
					OnPropertyChanged("Text");
				}
			}
		}
	}
}
