/*
 * Templated gauge control that turns fractions into arc angles. Percent drives Angle and
 * CounterclockwisePercent drives CounterclockwiseAngle, both over a 240 degree sweep from 150 to
 * 390 degrees. Percent moves clockwise from the start, CounterclockwisePercent moves back from the
 * end, and values outside 0 to 1 are clamped to the sweep ends. StartAngle and EndAngle hold the
 * sweep ends and are not changed by this class. Its look comes from the default style keyed on
 * this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace _soldeLin.Views.Switchboard
{
    public class WallboardGauge : Control
    {
        /// <summary>
        /// The sweep extends this many degrees past each end of a half circle: 180 - 30 = 150, 360
        /// + 30 = 390, for a range of 240.
        /// </summary>
        private static readonly double AddtitionalSegment = 30;
        private static readonly double StartAngleValue = 180 - AddtitionalSegment;
        private static readonly double EndAngleValue = 360 + AddtitionalSegment;
        private static readonly double AngleRange = EndAngleValue - StartAngleValue;

        /// <summary>
        /// Expected as a fraction from 0 to 1. Example: 0.5 gives an Angle of 150 + 0.5 * 240 =
        /// 270.
        /// </summary>
        public static readonly DependencyProperty PercentProperty =
            DependencyProperty.Register("Percent",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(0.0, Refresh));

        public double Percent
        {
            get { return (double)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }

        /// <summary>
        /// Fraction measured back from the end of the sweep. Example: 0.25 gives a
        /// CounterclockwiseAngle of 390 - 60 = 330.
        /// </summary>
        public static readonly DependencyProperty CounterclockwisePercentProperty =
            DependencyProperty.Register("CounterclockwisePercent",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(0.0, RefreshCounterclockwise));

        public double CounterclockwisePercent
        {
            get { return (double)GetValue(CounterclockwisePercentProperty); }
            set { SetValue(CounterclockwisePercentProperty, value); }
        }

        public static readonly DependencyProperty AnnotationProperty =
            DependencyProperty.Register("Annotation",
                typeof(string), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(""));

        public string Annotation
        {
            get { return (string)GetValue(AnnotationProperty); }
            set { SetValue(AnnotationProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
                typeof(string), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Set only by Refresh. Its default equals the angle for Percent 0.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(StartAngleValue));

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        /// <summary>
        /// Set only by RefreshCounterclockwise. Its default equals the angle for
        /// CounterclockwisePercent 0.
        /// </summary>
        public static readonly DependencyProperty CounterclockwiseAngleProperty =
            DependencyProperty.Register("CounterclockwiseAngle",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(EndAngleValue));

        public double CounterclockwiseAngle
        {
            get { return (double)GetValue(CounterclockwiseAngleProperty); }
            set { SetValue(CounterclockwiseAngleProperty, value); }
        }

        /// <summary>
        /// Has no change callback and is never written by this class.
        /// </summary>
        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register("EndAngle",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(EndAngleValue));

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register("StartAngle",
                typeof(double), typeof(WallboardGauge),
                new FrameworkPropertyMetadata(StartAngleValue));

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }


        static WallboardGauge()
        {
            // Points the default style lookup at WallboardGauge, so the theme style for this type
            // supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WallboardGauge), new FrameworkPropertyMetadata(typeof(WallboardGauge)));
        }

        private static void RefreshCounterclockwise(DependencyObject gaugeConrol, DependencyPropertyChangedEventArgs e)
        {
            var gauge = gaugeConrol as WallboardGauge;
            if (gauge == null)
            {
                return;
            }

            var name = e.Property.Name;
            if (name == "CounterclockwisePercent")
            {
                var percent = (double)e.NewValue;
                double angle;
                // Above 1, the angle clamps to the start of the sweep, a full counterclockwise
                // fill; below 0, it stays at the end. NaN fails both tests and gives a NaN angle.
                if (percent > 1)
                {
                    angle = StartAngleValue;
                }
                else if (percent < 0)
                {
                    angle = EndAngleValue;
                }
                else
                {
                    angle = EndAngleValue - percent * AngleRange;
                }
                gauge.CounterclockwiseAngle = angle;
            }
        }

        private static void Refresh(DependencyObject gaugeConrol, DependencyPropertyChangedEventArgs e)
        {
            var gauge = gaugeConrol as WallboardGauge;
            if (gauge == null)
            {
                return;
            }

            var name = e.Property.Name;
            if (name == "Percent")
            {
                var percent = (double)e.NewValue;
                double angle;
                // Example: 1.5 clamps to 390 and -0.2 clamps to 150; in between, the angle grows
                // linearly from 150.
                if (percent > 1)
                {
                    angle = EndAngleValue;
                }
                else if (percent < 0)
                {
                    angle = StartAngleValue;
                }
                else
                {
                    angle = StartAngleValue + percent * AngleRange;
                }
                gauge.Angle = angle;
            }
        }
    }
}
