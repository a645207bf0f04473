using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MyPhone.Notifications;
using _soldeLin.AppWindows;
using _soldeLin.ExtendedControls;
using DayOfWeek = MyPhone.Notifications.DayOfWeek;

namespace _soldeLin.Views.ForwardingRules
{
    /// <summary>
    /// Editor of one caller exception of the forwarding profile: the caller ID it applies to,
    /// where the call goes, and when (with the time ranges per day for the specific-hours
    /// types). The rule given in ExceptionForwardingRule is changed only on OK, after checking
    /// it against the other rules of ExceptionRules.
    /// </summary>
    public partial class ExceptionFwRuleMain : MyWindow
    {
        private static readonly ForwardDestinationType[] DestinationTypes =
        {
            ForwardDestinationType.FD_VoiceMail,
            ForwardDestinationType.FD_Internal,
            ForwardDestinationType.FD_External,
            ForwardDestinationType.FD_Rebound,
            ForwardDestinationType.FD_Deflect,
            ForwardDestinationType.FD_Disconnect
        };

        private static readonly HoursType[] HoursTypes = (HoursType[])Enum.GetValues(typeof(HoursType));

        public ExceptionFwRuleMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when an existing rule of the list is edited, false for a new one.
        /// </summary>
        public bool IsInEditMode { get; set; }

        public ExceptionRule ExceptionForwardingRule { get; set; }

        /// <summary>
        /// All rules of the profile (the edited one included when in edit mode).
        /// </summary>
        public List<ExceptionRule> ExceptionRules { get; set; }

        private IEnumerable<KeyValuePair<DayOfWeek, ExplicitHoursView>> Days
        {
            get
            {
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Monday, hoursMonday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Tuesday, hoursTuesday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Wednesday, hoursWednesday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Thursday, hoursThursday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Friday, hoursFriday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Saturday, hoursSaturday);
                yield return new KeyValuePair<DayOfWeek, ExplicitHoursView>(DayOfWeek.Sunday, hoursSunday);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var rule = ExceptionForwardingRule ?? new ExceptionRule();
            var destination = rule.Destination ?? new ForwardDestination();
            var hours = rule.Hours ?? new OfficeHoursRule();

            txtCallerId.Text = rule.CallerId;

            cmbDestinationType.ItemsSource = DestinationTypes;
            cmbDestinationType.SelectedItem = destination.FwdType ?? ForwardDestinationType.FD_Disconnect;
            txtDestinationNumber.Text = destination.Number;

            cmbHoursType.ItemsSource = HoursTypes;
            cmbHoursType.SelectedItem = hours.RuleHoursType ?? HoursType.AllHours;

            foreach (var day in Days)
            {
                day.Value.WeekDay = day.Key;
                day.Value.DayOfWeekString = day.Key.ToString();
                day.Value.OriginalTimeRanges = hours.Days.Where(r => r.Day == day.Key).ToList();
            }
            UpdateVisibility();
        }

        private ForwardDestinationType SelectedDestinationType
        {
            get { return cmbDestinationType.SelectedItem as ForwardDestinationType? ?? ForwardDestinationType.FD_Disconnect; }
        }

        private HoursType SelectedHoursType
        {
            get { return cmbHoursType.SelectedItem as HoursType? ?? HoursType.AllHours; }
        }

        /// <summary>
        /// A number is asked for only where the call goes to one (an extension or an outside
        /// number), the day ranges only for the specific-hours types.
        /// </summary>
        private void UpdateVisibility()
        {
            var type = SelectedDestinationType;
            txtDestinationNumber.Visibility = NeedsNumber(type) ? Visibility.Visible : Visibility.Collapsed;
            var hoursType = SelectedHoursType;
            scrHours.Visibility = IsSpecificHours(hoursType) ? Visibility.Visible : Visibility.Collapsed;
        }

        private static bool NeedsNumber(ForwardDestinationType type)
        {
            return type == ForwardDestinationType.FD_Internal || type == ForwardDestinationType.FD_External ||
                   type == ForwardDestinationType.FD_Deflect;
        }

        private static bool IsSpecificHours(HoursType type)
        {
            return type == HoursType.SpecificHours || type == HoursType.SpecificHoursExcludingHolidays ||
                   type == HoursType.OutOfSpecificHours || type == HoursType.OutOfSpecificHoursIncludingHolidays;
        }

        /// <summary>
        /// The caller ID must be given and not be taken by another rule of the list; a
        /// destination that needs a number must have one; specific hours need at least one range.
        /// </summary>
        protected override bool Validate()
        {
            var callerId = (txtCallerId.Text ?? string.Empty).Trim();
            string error = null;
            if (string.IsNullOrEmpty(callerId))
            {
                error = "Enter the caller ID the rule applies to.";
            }
            else if (ExceptionRules != null && ExceptionRules.Any(r => !ReferenceEquals(r, ExceptionForwardingRule) && r.CallerId == callerId))
            {
                error = "There is already a rule for this caller ID.";
            }
            else if (NeedsNumber(SelectedDestinationType) && string.IsNullOrEmpty((txtDestinationNumber.Text ?? string.Empty).Trim()))
            {
                error = "Enter the number to forward to.";
            }
            else if (IsSpecificHours(SelectedHoursType) && !Days.Any(d => d.Value.EditableTimeRanges.Count > 0))
            {
                error = "Add at least one time range.";
            }

            if (error != null)
            {
                new MessageWindow(Title, error, this).Show();
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!Validate())
            {
                return;
            }
            var rule = ExceptionForwardingRule;
            rule.CallerId = txtCallerId.Text.Trim();
            rule.Destination = new ForwardDestination
            {
                FwdType = SelectedDestinationType,
                Number = NeedsNumber(SelectedDestinationType) ? txtDestinationNumber.Text.Trim() : null
            };
            var hours = new OfficeHoursRule { RuleHoursType = SelectedHoursType };
            if (IsSpecificHours(SelectedHoursType))
            {
                foreach (var day in Days)
                {
                    hours.Days.AddRange(day.Value.EditableTimeRanges);
                }
            }
            rule.Hours = hours;
            _CloseOk();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _CloseCancel();
        }

        private void cmbDestinationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded) UpdateVisibility();
        }

        private void cmbHoursType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded) UpdateVisibility();
        }
    }
}
