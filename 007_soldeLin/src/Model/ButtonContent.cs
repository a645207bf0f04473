/*
 * Holds the text and icon shown on a button, and raises a change notification only when a new
 * value differs from the stored one, so bound views skip redundant refreshes.
 */
using System.Windows.Media;
using _soldeLin.Interfaces;

namespace _soldeLin.Model
{
    public class ButtonContent : BaseNotifyPropertyChanged
    {
        private string _text;
        private ImageSource _icon;

        public ImageSource Icon
        {
            get { return _icon; }
            set
            {
                // This is a reference comparison, so assigning the same ImageSource instance again
                // raises nothing.
                if (_icon != value)
                {
                    _icon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        public string Text
        {
            get { return _text; }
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
