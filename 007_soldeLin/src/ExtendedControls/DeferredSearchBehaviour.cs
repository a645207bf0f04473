/*
 * Turns typing in a TextBox into search calls that go through a DelayTimer. While the behaviour is
 * attached, each TextChanged packs the current text and the original event args into a
 * SearchHandlerArgs and pushes it to the timer. The timer's OnTimer event hands the data to
 * LookupTimerCallback, which passes it to the bound OnSearch delegate with the TextBox as sender.
 * Interval reaches the timer's Delay only through the property-changed callback.
 */
using _soldeLin.ExtendedControls.Delay;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace _soldeLin.ExtendedControls
{
    class DeferredSearchBehaviour : Behavior<TextBox>
    {
        public static readonly DependencyProperty SearchProperty = DependencyProperty.Register("OnSearch", typeof(SearchHandler), typeof(DeferredSearchBehaviour), new PropertyMetadata());
        /// <summary>
        /// The callback does not run for the default value, so the timer's Delay changes only when
        /// Interval is actually set.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double), typeof(DeferredSearchBehaviour), new PropertyMetadata(IntervalPropertyChanged));

        private readonly DelayTimer _lookupTimer;

        public delegate void SearchHandler(object sender, SearchHandlerArgs args);

        public SearchHandler OnSearch
        {
            get { return (SearchHandler)GetValue(SearchProperty); }
            set { SetValue(SearchProperty, value); }
        }

        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set {  SetValue(IntervalProperty, value); }
        }

        public DeferredSearchBehaviour()
        {
            _lookupTimer = new DelayTimer();
            // The subscription lasts for the behaviour's lifetime, because OnDetaching removes
            // only the TextChanged handler; the AssociatedObject check in the callback covers
            // timer events that arrive with no TextBox attached.
            _lookupTimer.OnTimer += LookupTimerCallback;
        }

        protected override void OnAttached()
        {
            AssociatedObject.TextChanged += search_TextChanged;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.TextChanged -= search_TextChanged;
            base.OnDetaching();
        }

        void search_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The text is read at the moment of the change, so each pushed item carries the text
            // as it stood then.
            SearchHandlerArgs args = new SearchHandlerArgs() { originalArgs = e, searchString = this.AssociatedObject.Text };
            _lookupTimer.PushData(args);
        }

        private void LookupTimerCallback(object data)
        {
            // Data that arrives with no attached TextBox is dropped, and so is null data.
            if (this.AssociatedObject != null && data != null)
            {
                // A data item of any other type becomes null here and is still passed to OnSearch.
                SearchHandlerArgs args = data as SearchHandlerArgs;
                if (OnSearch != null)
                {
                    OnSearch(this.AssociatedObject, args);
                }
            }
        }

        public class SearchHandlerArgs
        {
            public string searchString;
            public TextChangedEventArgs originalArgs;
        }

        /// <summary>
        /// The cast holds because the property is registered with this class as its owner and not
        /// as an attached property.
        /// </summary>
        private static void IntervalPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            (element as DeferredSearchBehaviour)._lookupTimer.Delay = (double)e.NewValue;
        }
    }
}
