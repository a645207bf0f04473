/*
 * Attaches a delayed search filter to a Telerik watermark text box through attached properties.
 * The box holds its target CollectionView, a filter callback and a one-shot timer. Turning Enabled
 * on creates a 300 ms timer and hooks TextChanged. A text change starts the timer, and when it
 * elapses the view's filter is rebuilt on the UI thread. Empty text or a missing callback clears
 * the filter; otherwise each item goes to the callback and stays only if Accepted is still true
 * afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Data;
using System.Timers;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.GridView;
namespace _soldeLin.ExtendedControls
{
    class DeferredFilter
    {
        private class FilterWrapper
        {
            public bool IsVisibleItem(object t)
            {
                return true;
            }
        }

        /// <summary>
        /// Carries one item to the filter callback. Accepted starts true, so a handler that sets
        /// nothing keeps the item visible.
        /// </summary>
        public class FilterEventArgs : EventArgs
        {
            public FilterEventArgs(object Item)
            {
                this.Item = Item;
                this.Accepted = true;
            }

            public object Item { get; private set; }
            public bool Accepted { get; set; }
        }

        public delegate void FilterEventHandler(object sender, FilterEventArgs e);

        public static readonly DependencyProperty FilterProperty = DependencyProperty.RegisterAttached(
            "Filter", typeof(FilterEventHandler), typeof(DeferredFilter), new PropertyMetadata(null));

        public static readonly DependencyProperty EnabledProperty = DependencyProperty.RegisterAttached(
            "Enabled", typeof(bool), typeof(DeferredFilter), new PropertyMetadata(false, EnabledPropertyChanged));

        /// <summary>
        /// The view being filtered. While it is null, an elapsed timer changes nothing.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.RegisterAttached(
            "ItemsSource", typeof(CollectionView), typeof(DeferredFilter), new PropertyMetadata(null));
        /// <summary>
        /// A timer for each box, created when Enabled becomes true and read by the TextChanged
        /// handler.
        /// </summary>
        public static readonly DependencyProperty LookupTimerProperty = DependencyProperty.RegisterAttached(
            "LookupTimer", typeof(Timer), typeof(DeferredFilter), new PropertyMetadata(null));

        public static void SetEnabled(UIElement element, bool value)
        {
            element.SetValue(EnabledProperty, value);
        }

        public static bool GetEnabled(UIElement element)
        {
            return (bool)element.GetValue(EnabledProperty);
        }

        public static Timer GetLookupTimer(UIElement element)
        {
            return (Timer)element.GetValue(LookupTimerProperty);
        }

        public static void SetLookupTimer(UIElement element, Timer value)
        {
            element.SetValue(LookupTimerProperty, value);
        }

        public static CollectionView GetItemsSource(UIElement element)
        {
            return (CollectionView)element.GetValue(ItemsSourceProperty);
        }

        public static void SetItemsSource(UIElement element, CollectionView value)
        {
            element.SetValue(ItemsSourceProperty, value);
        }

        public static void SetFilter(UIElement element, FilterEventHandler value)
        {
            element.SetValue(FilterProperty, value);
        }

        public static FilterEventHandler GetFilter(UIElement element)
        {
            return (FilterEventHandler)element.GetValue(FilterProperty);
        }

        /// <summary>
        /// The element is taken as a RadWatermarkTextBox. Setting true creates a fresh timer each
        /// time and stores it on the box. Setting false only unhooks TextChanged and leaves the
        /// stored timer in place.
        /// </summary>
        static void EnabledPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            RadWatermarkTextBox search = element as RadWatermarkTextBox;
            if ((bool)e.NewValue)
            {
                // AutoReset false makes the timer fire once each time it is enabled, 300 ms later.
                Timer lookupTimer = new Timer { AutoReset = false, Interval = 300 };
                // The closure captures this box, so each box's timer filters only that box's view.
                lookupTimer.Elapsed += delegate { LookupTimerElapsed(search); };
                SetLookupTimer(search, lookupTimer);

                search.TextChanged += search_TextChanged;
            }
            else
            {
                search.TextChanged -= search_TextChanged;
            }
        }

        static void LookupTimerElapsed(RadWatermarkTextBox search)
        {
            // A System.Timers.Timer raises Elapsed on a thread-pool thread. Reading Text and
            // setting the view's Filter are therefore passed to the application's dispatcher.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                CollectionView view = GetItemsSource(search);
                if (view != null)
                {
                    // Empty or null text removes filtering, so every item shows again.
                    if (string.IsNullOrEmpty(search.Text))
                        view.Filter = null;
                    else
                    {
                        // The callback is read at elapse time, so a handler set or replaced after
                        // Enabled still takes effect.
                        FilterEventHandler filter = GetFilter(search);
                        if (filter != null)
                            view.Filter =
                                x =>
                                {
                                    // Each item the view tests gets a new args object, and the
                                    // callback's final Accepted value decides whether that item
                                    // stays visible.
                                    FilterEventArgs e = new FilterEventArgs(x);
                                    filter(filter, e);
                                    return e.Accepted;
                                };
                        else
                            view.Filter = null;
                    }
                }
            }));
        }

        /// <summary>
        /// Enables the stored one-shot timer. If Enabled was never set true on the box, there is no
        /// timer and typing has no effect.
        /// </summary>
        static void search_TextChanged(object sender, TextChangedEventArgs e)
        {
            Timer lookupTimer = GetLookupTimer(sender as UIElement);
            if (lookupTimer != null)
                lookupTimer.Enabled = true;
        }

    }
}
