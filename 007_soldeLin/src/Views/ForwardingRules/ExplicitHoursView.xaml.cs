/*
 * Lets the user build a list of time ranges for one weekday. Setting OriginalTimeRanges stores the
 * list and binds a protobuf deep clone as EditableTimeRanges, so adding and deleting change only
 * the clone. New ranges take the day from WeekDay, so it should be set before the user adds any.
 * ValidateTimeRange rejects reversed ranges and ranges that overlap or touch an existing one by
 * time of day.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MyPhone.Notifications;
using System.IO;
using ProtoBuf;
using _soldeLin.Helpers;
using DateTime = System.DateTime;
using DayOfWeek = MyPhone.Notifications.DayOfWeek;

namespace _soldeLin.Views.ForwardingRules
{
    public partial class ExplicitHoursView : UserControl
    {
        private List<TimeRange> _originalTimeRanges;
        private List<TimeRange> _editableTimeRanges;
        private string _dayOfWeekString = string.Empty;
        private DayOfWeek _dayOfWeek;
        public readonly string DATE_TIME_FORMAT = "yyyy-MM-dd HH\\:mm\\:ss";

        public ExplicitHoursView()
        {
            InitializeComponent();

            timePickerStart.Culture = App.CurrentCulture;
            timePickerEnd.Culture = App.CurrentCulture;

            // Pickers start at 08:00 and 17:00 on today's date.
            timePickerStart.SelectedValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0);
            timePickerEnd.SelectedValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0);
        }

        /// <summary>
        /// Same serialize-then-deserialize copy as elsewhere; on failure it logs and returns null,
        /// and the EditableTimeRanges getter then yields a fresh empty list.
        /// </summary>
        private List<TimeRange> DeepClone(List<TimeRange> obj)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    Serializer.Serialize(ms, obj);
                    ms.Position = 0;
                    return Serializer.Deserialize<List<TimeRange>>(ms);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when deep cloning time ranges");
                Log.Exception(ex);
            }
            return null;
        }
     
        public DayOfWeek WeekDay
        {
            get
            {
                return _dayOfWeek;
            }
            set
            {
                _dayOfWeek = value;
            }
        }

        /// <summary>
        /// A null or empty value is stored but leaves the day label showing its previous text.
        /// </summary>
        public string DayOfWeekString
        {
            get
            {
                return this._dayOfWeekString;
            }
            set
            {
                this._dayOfWeekString = value;
                if (!string.IsNullOrEmpty(value))
                {
                    SetDayOfWeek();
                }
            }
        }
       
        /// <summary>
        /// Never returns null; an empty list is created on first read.
        /// </summary>
        public List<TimeRange> OriginalTimeRanges
        {
            get
            {
                if (_originalTimeRanges == null)
                {
                    _originalTimeRanges = new List<TimeRange>();
                }
                return _originalTimeRanges;
            }
            set
            {
                this._originalTimeRanges = value;
                // Binds a copy, so edits in this view leave the caller's list untouched.
                EditableTimeRanges = DeepClone(value);
            }
        }

        public List<TimeRange> EditableTimeRanges
        {
            get
            {
                if (_editableTimeRanges == null)
                {
                    _editableTimeRanges = new List<TimeRange>();
                }
                return _editableTimeRanges;
            }
            set
            {
                this._editableTimeRanges = value;
                // Binds the list box directly, so assigning the property also refreshes the
                // display.
                lstHours.ItemsSource = _editableTimeRanges;
            }
        }

        private void SetDayOfWeek()
        {
            txtDayOfWeek.Text = this.DayOfWeekString;
        }

        private bool ValidateTimeRange(DateTime fromTime, DateTime toTime)
        {
            // The start must be strictly earlier than the end; equal times are rejected.
            if (DateTime.Compare(fromTime, toTime) >= 0)
            {
                return false;
            }

            TimeSpan newFromTime = fromTime.TimeOfDay;
            TimeSpan newToTime = toTime.TimeOfDay;

            foreach (var timerange in EditableTimeRanges)
            {
                TimeSpan existingFromTime = ((DateTime)timerange.From).TimeOfDay;
                TimeSpan existingToTime = ((DateTime)timerange.To).TimeOfDay;

                // Checks compare time of day only. Against an existing 09:00–12:00, 08:00–09:00
                // fails the first test because touching the start counts, and 12:00–13:00 fails
                // the second because touching the end counts.
                if (newFromTime < existingFromTime && newToTime >= existingFromTime)
                {
                    return false;
                }
                else if (newFromTime > existingFromTime && newFromTime <= existingToTime)
                {
                    return false;
                }
                // Catches a range with the same start or the same end as an existing one, such as
                // an exact duplicate, which the strict comparisons above let through.
                if (newFromTime == existingFromTime || newToTime == existingToTime)
                {
                    return false;
                }
            }

            return true;
        }

        private void Rebind()
        {
            // Clearing first forces the list box to re-read the same list after Add or Remove
            // changed it in place.
            lstHours.ItemsSource = null;
            lstHours.ItemsSource = EditableTimeRanges;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.timePickerStart.SelectedValue.HasValue)
                {
                    if (this.timePickerEnd.SelectedValue.HasValue)
                    {
                        // An invalid range, or a picker with no value, is ignored without any
                        // message to the user.
                        if (ValidateTimeRange(this.timePickerStart.SelectedValue.Value, this.timePickerEnd.SelectedValue.Value))
                        {
                            TimeRange tr = new TimeRange();
                            tr.Day = this.WeekDay;
                            // Picker values are wrapped in MyPhone.Notifications.DateTime, the
                            // type TimeRange stores.
                            tr.From = new MyPhone.Notifications.DateTime(this.timePickerStart.SelectedValue.Value);
                            tr.To = new MyPhone.Notifications.DateTime(this.timePickerEnd.SelectedValue.Value);
                            this.EditableTimeRanges.Add(tr);
                            Rebind();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when adding time range");
                Log.Exception(ex);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstHours.SelectedItem != null)
                {
                    TimeRange tr = (TimeRange)lstHours.SelectedItem;
                    if (tr != null)
                    {
                        EditableTimeRanges.Remove(tr);
                        Rebind();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when deleting a time range");
                Log.Exception(ex);
            }
        }
    }
}
