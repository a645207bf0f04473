/*
 * Code-behind for a scheduling view bound to the current web meeting. The constructor applies the
 * app culture to the date and time pickers, makes the start date picker begin at the current time
 * each time it opens, and sets the meeting as the data context.
 */
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel.WebMeeting;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace _soldeLin.Views.WebMeeting
{
	public partial class ConferenceWebScheduleView : UserControl
	{
		public ConferenceWebScheduleView()
		{
			InitializeComponent();
			SetCulture();

			datePickerStart.DropDownOpened += datePickerStart_DropDownOpened; 

			LayoutRoot.DataContext = CurrentWebMeeting.Instance;
		}

		private void datePickerStart_DropDownOpened(object sender, RoutedEventArgs e)
		{
			var picker = sender as RadDateTimePicker;
			// This runs on every opening, so the earliest selectable date follows the current time
			// rather than the time the view was built.
			picker.DisplayDateStart = DateTime.Now;
			picker.SelectableDateStart = picker.DisplayDateStart;
		}

		private void SetCulture()
		{
			try
			{
				// The pickers keep their default culture when no two-letter culture is set.
				if(!String.IsNullOrEmpty(App.CurrentTwoLetterISOCulture))
				{
					timePickerStart.Culture = App.CurrentCulture;
					datePickerStart.Culture = App.CurrentCulture;
				}
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred when trying to initialize culture in conference web schedule view");
				Log.Exception(ex);
			}
		}

		private void btnGoBack_Click(object sender, RoutedEventArgs e)
		{
			Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleExplicit));
		}
	}

}
