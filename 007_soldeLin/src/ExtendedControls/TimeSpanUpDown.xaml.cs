/*
 * User control that exposes a TimeSpan Value, two-way bindable by default, and edits it through a
 * Telerik masked date-time input declared in its XAML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.MaskedInput;

namespace _soldeLin.ExtendedControls
{
    public partial class TimeSpanUpDown : UserControl
    {
        public TimeSpan Value
        {
            get { return (TimeSpan)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register("Value", typeof(TimeSpan), typeof(TimeSpanUpDown), new FrameworkPropertyMetadata { BindsTwoWayByDefault = true });

        public TimeSpanUpDown()
        {
            // The inner content exists only after InitializeComponent. Setting its DataContext to
            // this control lets the XAML bind to Value, while the UserControl keeps the
            // DataContext it inherits from its parent.
            InitializeComponent();
            ((FrameworkElement)this.Content).DataContext = this;

            this.radMaskedDateTimeInput.ValueChanging += RadMaskedDateTimeInput_ValueChanging;
        }

        private void RadMaskedDateTimeInput_ValueChanging(object sender, RadMaskedInputValueChangingEventArgs e)
        {
            // Only changes to null are marked handled, and every other change passes through.
            if (e.NewValue == null)
            {
                e.Handled = true;
            }
        }
    }
}
