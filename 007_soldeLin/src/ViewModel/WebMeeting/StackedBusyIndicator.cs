/*
 * Maps a sub-task's percentage progress onto a slice of a parent indicator's progress, while
 * message and indeterminate state pass straight through to the parent.
 */
namespace _soldeLin.ViewModel.WebMeeting
{
    public class StackedBusyIndicator : IBusyIndicator
    {
        IBusyIndicator _lowerIndicator;
        /// <summary>
        /// Holds the sub-task's own value, the parent's starting value and the width of the parent
        /// slice.
        /// </summary>
        double _progressValue, _initialProgressValue, _progressRange;

        public StackedBusyIndicator( IBusyIndicator lowerIndicator, double progressRange )
		{
            _lowerIndicator = lowerIndicator;
            _progressRange = progressRange;
            // The parent's value at construction marks the slice's start, so this should be
            // created just before the sub-task begins.
            _initialProgressValue = lowerIndicator.ProgressValue;
		}


        #region IBusyIndicator Members

        public bool IsIndeterminate
        {
            get
            {
                return _lowerIndicator.IsIndeterminate;
            }
            set
            {
                _lowerIndicator.IsIndeterminate = value;
            }
        }

        public double ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                _progressValue = value;
                // Example: parent at 40 when created, range 20, sub-task sets 50, so the parent
                // receives 40 + 50*20/100 = 50.
                _lowerIndicator.ProgressValue = _initialProgressValue + ( _progressValue * _progressRange / 100 );
            }
        }

        public string Message
        {
            get
            {
                return _lowerIndicator.Message;
            }
            set
            {
                _lowerIndicator.Message = value;
            }
        }

        #endregion
    }
}
