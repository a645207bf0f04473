/*
 * Presents one bit, or set of bits, of a shared integer filter mask as a labelled checkable item;
 * setting IsChecked writes the bits into the IFilterOptions object and calls its
 * NotifyFilterChanged.
 */
namespace _soldeLin.Views
{
    public class FilterOption 
    {
        private readonly IFilterOptions _options;
        private readonly string _label;
        private readonly int _targetValue;
        public FilterOption(IFilterOptions options, int targetValue, string label)
        {
            _options = options;
            _label = label;
            _targetValue = targetValue;
        }
        public bool IsChecked
        {
            get
            {
                // Checked when any target bit is set: with Filter 5 and target 4 it is true, with
                // target 2 false.
                return (_options.Filter & _targetValue) != 0;
            }
            set
            {
                if (value)
                {
                    _options.Filter |= _targetValue;
                }
                else
                {
                    // Clearing removes only this option's bits, so other options sharing the mask
                    // keep their state.
                    _options.Filter &= ~_targetValue;
                }
                _options.NotifyFilterChanged();
            }
        }
        public string Label
        {
            get
            {
                return _label;
            }
        }
    }
}
