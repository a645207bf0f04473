// Stand-in for the third-party WPF control library that can't be had here: date and time pickers
// (a text box with a drop-down calendar or time list), a masked date/time input and a numeric
// up-down.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Calendar = System.Windows.Controls.Calendar;
using Telerik.Windows.Controls.MaskedInput;

namespace Telerik.Windows.Controls
{
	[TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
	[TemplatePart(Name = "PART_Calendar", Type = typeof(Calendar))]
	[TemplatePart(Name = "PART_TimeList", Type = typeof(ListBox))]
	public class RadDateTimePicker : Control
	{
		public static readonly DependencyProperty SelectedValueProperty =
			DependencyProperty.Register("SelectedValue", typeof(DateTime?), typeof(RadDateTimePicker),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedValueChanged));

		public static readonly DependencyProperty DisplayDateStartProperty =
			DependencyProperty.Register("DisplayDateStart", typeof(DateTime?), typeof(RadDateTimePicker), new PropertyMetadata(null));

		public static readonly DependencyProperty SelectableDateStartProperty =
			DependencyProperty.Register("SelectableDateStart", typeof(DateTime?), typeof(RadDateTimePicker), new PropertyMetadata(null));

		public static readonly DependencyProperty CultureProperty =
			DependencyProperty.Register("Culture", typeof(CultureInfo), typeof(RadDateTimePicker), new PropertyMetadata(null, OnSelectedValueChanged));

		public static readonly DependencyProperty IsDropDownOpenProperty =
			DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(RadDateTimePicker),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));

		public static readonly RoutedEvent DropDownOpenedEvent =
			EventManager.RegisterRoutedEvent("DropDownOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadDateTimePicker));

		private TextBox textBox;
		private Calendar calendar;
		private ListBox timeList;

		static RadDateTimePicker()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadDateTimePicker), new FrameworkPropertyMetadata(typeof(RadDateTimePicker)));
		}

		public event RoutedEventHandler DropDownOpened
		{
			add { AddHandler(DropDownOpenedEvent, value); }
			remove { RemoveHandler(DropDownOpenedEvent, value); }
		}

		public DateTime? SelectedValue
		{
			get { return (DateTime?)GetValue(SelectedValueProperty); }
			set { SetValue(SelectedValueProperty, value); }
		}

		public DateTime? DisplayDateStart
		{
			get { return (DateTime?)GetValue(DisplayDateStartProperty); }
			set { SetValue(DisplayDateStartProperty, value); }
		}

		/// <summary>The earliest value the user may pick; earlier ones are refused.</summary>
		public DateTime? SelectableDateStart
		{
			get { return (DateTime?)GetValue(SelectableDateStartProperty); }
			set { SetValue(SelectableDateStartProperty, value); }
		}

		public CultureInfo Culture
		{
			get { return (CultureInfo)GetValue(CultureProperty); }
			set { SetValue(CultureProperty, value); }
		}

		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		/// <summary>Whether the picker edits the date part; the time picker edits the time only.</summary>
		protected virtual bool PicksDate { get { return true; } }

		protected virtual bool PicksTime { get { return true; } }

		private CultureInfo EffectiveCulture { get { return Culture ?? CultureInfo.CurrentCulture; } }

		private string Format
		{
			get
			{
				var f = EffectiveCulture.DateTimeFormat;
				if (PicksDate && PicksTime)
					return f.ShortDatePattern + " " + f.ShortTimePattern;
				return PicksDate ? f.ShortDatePattern : f.ShortTimePattern;
			}
		}

		public override void OnApplyTemplate()
		{
			if (textBox != null)
			{
				textBox.LostKeyboardFocus -= OnTextBoxLostFocus;
				textBox.KeyDown -= OnTextBoxKeyDown;
			}
			if (calendar != null)
				calendar.SelectedDatesChanged -= OnCalendarSelectedDatesChanged;
			if (timeList != null)
				timeList.SelectionChanged -= OnTimeListSelectionChanged;
			base.OnApplyTemplate();
			textBox = GetTemplateChild("PART_TextBox") as TextBox;
			calendar = GetTemplateChild("PART_Calendar") as Calendar;
			timeList = GetTemplateChild("PART_TimeList") as ListBox;
			if (textBox != null)
			{
				textBox.LostKeyboardFocus += OnTextBoxLostFocus;
				textBox.KeyDown += OnTextBoxKeyDown;
			}
			if (calendar != null)
			{
				calendar.Visibility = PicksDate ? Visibility.Visible : Visibility.Collapsed;
				calendar.SelectedDatesChanged += OnCalendarSelectedDatesChanged;
			}
			if (timeList != null)
			{
				timeList.Visibility = PicksTime ? Visibility.Visible : Visibility.Collapsed;
				// The drop-down offers a fixed list of 48 times, one every 30 minutes from 0:00 to
				// 23:30, and this stub has no way to change it, unlike the library's picker, whose
				// clock items are set by its StartTime, EndTime and TimeInterval properties.
				timeList.ItemsSource = Enumerable.Range(0, 48).Select(i => TimeSpan.FromMinutes(30 * i)).ToList();
				timeList.SelectionChanged += OnTimeListSelectionChanged;
			}
			ShowValue();
		}

		private void ShowValue()
		{
			if (textBox != null)
				textBox.Text = SelectedValue.HasValue ? SelectedValue.Value.ToString(Format, EffectiveCulture) : string.Empty;
		}

		private void Choose(DateTime? value)
		{
			if (value.HasValue && SelectableDateStart.HasValue && value.Value < SelectableDateStart.Value)
				value = SelectableDateStart;
			SelectedValue = value;
			ShowValue();
		}

		private void CommitText()
		{
			var text = textBox.Text.Trim();
			if (text.Length == 0)
			{
				Choose(null);
				return;
			}
			DateTime parsed;
			if (DateTime.TryParse(text, EffectiveCulture, DateTimeStyles.AllowWhiteSpaces, out parsed))
			{
				if (!PicksDate)
					parsed = (SelectedValue ?? DateTime.Today).Date + parsed.TimeOfDay;
				else if (!PicksTime && SelectedValue.HasValue)
					parsed = parsed.Date + SelectedValue.Value.TimeOfDay;
				Choose(parsed);
			}
			else
				ShowValue();
		}

		private void OnTextBoxLostFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			CommitText();
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
				CommitText();
		}

		private void OnCalendarSelectedDatesChanged(object sender, SelectionChangedEventArgs e)
		{
			if (calendar.SelectedDate.HasValue)
			{
				var time = SelectedValue.HasValue ? SelectedValue.Value.TimeOfDay : TimeSpan.Zero;
				Choose(calendar.SelectedDate.Value.Date + time);
				if (!PicksTime)
					IsDropDownOpen = false;
			}
		}

		private void OnTimeListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (timeList.SelectedItem is TimeSpan)
			{
				Choose((SelectedValue ?? DateTime.Today).Date + (TimeSpan)timeList.SelectedItem);
				IsDropDownOpen = false;
			}
		}

		private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RadDateTimePicker)d).ShowValue();
		}

		private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var picker = (RadDateTimePicker)d;
			if ((bool)e.NewValue)
			{
				picker.RaiseEvent(new RoutedEventArgs(DropDownOpenedEvent, picker));
				if (picker.calendar != null)
				{
					picker.calendar.DisplayDateStart = picker.DisplayDateStart;
					picker.calendar.DisplayDate = picker.SelectedValue ?? picker.DisplayDateStart ?? DateTime.Today;
					picker.calendar.BlackoutDates.Clear();
					if (picker.SelectableDateStart.HasValue && picker.SelectableDateStart.Value.Date > DateTime.MinValue.Date)
						picker.calendar.BlackoutDates.Add(new CalendarDateRange(DateTime.MinValue, picker.SelectableDateStart.Value.Date.AddDays(-1)));
				}
			}
		}
	}

	public class RadDatePicker : RadDateTimePicker
	{
		protected override bool PicksTime { get { return false; } }
	}

	public class RadTimePicker : RadDateTimePicker
	{
		protected override bool PicksDate { get { return false; } }
	}

	/// <summary>A text box for a date and time; a change that a ValueChanging handler marks handled is refused.</summary>
	public class RadMaskedDateTimeInput : TextBox
	{
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(DateTime?), typeof(RadMaskedDateTimeInput),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

		public static readonly DependencyProperty FormatStringProperty =
			DependencyProperty.Register("FormatString", typeof(string), typeof(RadMaskedDateTimeInput), new PropertyMetadata("T", OnValueChanged));

		public static readonly RoutedEvent ValueChangingEvent =
			EventManager.RegisterRoutedEvent("ValueChanging", RoutingStrategy.Bubble, typeof(EventHandler<RadMaskedInputValueChangingEventArgs>), typeof(RadMaskedDateTimeInput));

		public event EventHandler<RadMaskedInputValueChangingEventArgs> ValueChanging
		{
			add { AddHandler(ValueChangingEvent, value); }
			remove { RemoveHandler(ValueChangingEvent, value); }
		}

		public DateTime? Value
		{
			get { return (DateTime?)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string FormatString
		{
			get { return (string)GetValue(FormatStringProperty); }
			set { SetValue(FormatStringProperty, value); }
		}

		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnLostKeyboardFocus(e);
			Commit();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Key == Key.Enter)
				Commit();
		}

		private void Commit()
		{
			DateTime parsed;
			DateTime? newValue = null;
			if (Text.Trim().Length > 0)
			{
				// Parsing here uses the current culture and ignores FormatString, so any text
				// DateTime.TryParse accepts becomes the value; the format only shapes the text
				// shown back afterwards.
				if (!DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed))
				{
					ShowValue();
					return;
				}
				newValue = parsed;
			}
			if (newValue == Value)
			{
				ShowValue();
				return;
			}
			var args = new RadMaskedInputValueChangingEventArgs(ValueChangingEvent, this, Value, newValue);
			RaiseEvent(args);
			if (!args.Handled)
				Value = newValue;
			ShowValue();
		}

		private void ShowValue()
		{
			Text = Value.HasValue ? Value.Value.ToString(FormatString, CultureInfo.CurrentCulture) : string.Empty;
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RadMaskedDateTimeInput)d).ShowValue();
		}
	}

	[TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
	public class RadNumericUpDown : RangeBase
	{
		public static readonly RoutedCommand IncreaseCommand = new RoutedCommand("Increase", typeof(RadNumericUpDown));
		public static readonly RoutedCommand DecreaseCommand = new RoutedCommand("Decrease", typeof(RadNumericUpDown));

		private TextBox textBox;

		static RadNumericUpDown()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadNumericUpDown), new FrameworkPropertyMetadata(typeof(RadNumericUpDown)));
			MaximumProperty.OverrideMetadata(typeof(RadNumericUpDown), new FrameworkPropertyMetadata(100.0));
			CommandManager.RegisterClassCommandBinding(typeof(RadNumericUpDown), new CommandBinding(IncreaseCommand, (s, e) => ((RadNumericUpDown)s).Value += ((RadNumericUpDown)s).SmallChange));
			CommandManager.RegisterClassCommandBinding(typeof(RadNumericUpDown), new CommandBinding(DecreaseCommand, (s, e) => ((RadNumericUpDown)s).Value -= ((RadNumericUpDown)s).SmallChange));
		}

		public override void OnApplyTemplate()
		{
			if (textBox != null)
				textBox.LostKeyboardFocus -= OnTextBoxLostFocus;
			base.OnApplyTemplate();
			textBox = GetTemplateChild("PART_TextBox") as TextBox;
			if (textBox != null)
				textBox.LostKeyboardFocus += OnTextBoxLostFocus;
			ShowValue();
		}

		protected override void OnValueChanged(double oldValue, double newValue)
		{
			base.OnValueChanged(oldValue, newValue);
			ShowValue();
		}

		private void ShowValue()
		{
			if (textBox != null)
				textBox.Text = Value.ToString(CultureInfo.CurrentCulture);
		}

		private void OnTextBoxLostFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			double parsed;
			// Text that does not parse is dropped and the last good Value is written back. A
			// parsed number outside Minimum and Maximum is coerced by RangeBase: with the default
			// Maximum of 100 set above, typing 250 leaves 100.
			if (double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed))
				Value = parsed;
			ShowValue();
		}
	}
}

namespace Telerik.Windows.Controls.MaskedInput
{
	public class RadMaskedInputValueChangingEventArgs : RoutedEventArgs
	{
		public RadMaskedInputValueChangingEventArgs(RoutedEvent routedEvent, object source, object oldValue, object newValue)
			: base(routedEvent, source)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }

		public object NewValue { get; private set; }
	}
}
