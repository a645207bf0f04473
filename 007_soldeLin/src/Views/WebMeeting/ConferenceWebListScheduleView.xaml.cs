/*
 * Shows the user's scheduled web meetings in a grid and builds a right-click menu for the selected
 * rows. The grid binds to the Meetings dependency property, because the constructor makes the
 * control itself the DataContext of LayoutRoot. LoadWebMeetings empties that list and then fills
 * it from an asynchronous request. When the menu opens, it is rebuilt from the current selection:
 * a multi-row selection offers only bulk delete, and a single row offers edit, delete, join and
 * resend.
 */
using _soldeLin.ViewModel.WebMeeting;
using System.Windows;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace _soldeLin.Views.WebMeeting
{
    public partial class ConferenceWebListScheduleView : UserControl
    {
        #region DependencyProperty - Meetings
        /// <summary>
        /// The default WebMeetingList is created once, when the property is registered, so every
        /// instance that never assigns Meetings shares that same list.
        /// </summary>
        public static readonly DependencyProperty MeetingsProperty = DependencyProperty.Register("Meetings", typeof(WebMeetingList), typeof(ConferenceWebListScheduleView), new FrameworkPropertyMetadata(new WebMeetingList()));

        public WebMeetingList Meetings
        {
            get { return (WebMeetingList)GetValue(MeetingsProperty); }
            set { SetValue(MeetingsProperty, value); }
        }

        #endregion

        #region Constructor

        public ConferenceWebListScheduleView()
        {
            InitializeComponent();
            // Bindings are scoped to LayoutRoot rather than the whole control, so a DataContext
            // set by a parent on the control itself does not redirect them.
            LayoutRoot.DataContext = this;
        }

        #endregion

        #region Methods
        
        public void LoadWebMeetings()
        {
            // The list is cleared before the credentials check, so the grid stays empty if web
            // meetings are unavailable or the request fails.
            Meetings.Items.Clear();
            if (WebMeetingCredentials.CanUseWebMeeting)
            {
                RequestHelper.RunWebMeetingRequestAsync(WebMeetingOperations.GetAllMeetings, null, (response) =>
                {
                    if (response != null && response.Success && response.WebMeetings != null)
                    {
                        // The response's collection replaces Items as a whole rather than being
                        // merged into it.
                        Meetings.Items = response.WebMeetings;
                    }
                }, TryFindResource("Msg_SendingRequest").ToString());
            }
        }
        #endregion


        private void documentMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            object selectedItem = grdScheduledConferences.SelectedItem;
            if (selectedItem == null)
            {
                // Marking the event handled keeps the menu from opening when no row is selected.
                e.Handled = true;
                return;
            }

            ObservableCollection<DynamicMenuItem> items = ContextMenuHelper.CreateEmptyContextMenu();

            if (grdScheduledConferences.SelectedItems.Count > 1)
            {
                // Bulk delete receives the whole SelectedItems collection, for example three rows,
                // as one parameter.
                items.Add(new DynamicMenuItem
                {
                    Text = Application.Current.TryFindResource("WebMeeting_Delete_Multiple").ToString(),
                    Icon = Application.Current.TryFindResource("imgGarbage") as System.Windows.Media.ImageSource,
                    Command = Meetings.DeleteMeeting,
                    CommandParameter = grdScheduledConferences.SelectedItems
                });
            }
            else
            {
                items.Add(new DynamicMenuItem
                {
                    Text = Application.Current.TryFindResource("WebMeeting_Edit").ToString(),
                    Icon = Application.Current.TryFindResource("imgEdit") as System.Windows.Media.ImageSource,
                    Command = Commands.EditWebMeeting,
                    CommandParameter = selectedItem
                });

                // Delete passes SelectedItems, which here holds one row, so it gets the same
                // parameter type as bulk delete, while the other commands receive the single item.
                items.Add(new DynamicMenuItem
                {
                    Text = Application.Current.TryFindResource("WebMeeting_Delete").ToString(),
                    Icon = Application.Current.TryFindResource("imgGarbage") as System.Windows.Media.ImageSource,
                    Command = Meetings.DeleteMeeting,
                    CommandParameter = grdScheduledConferences.SelectedItems
                });

                items.Add(new DynamicMenuItem
                {
                    Text = Application.Current.TryFindResource("WebMeeting_Join").ToString(),
                    Icon = Application.Current.TryFindResource("imgJoin") as System.Windows.Media.ImageSource,
                    Command = Commands.JoinWebMeeting,
                    CommandParameter = selectedItem
                });

                items.Add(new DynamicMenuItem
                {
                    Text = Application.Current.TryFindResource("WebMeeting_Resent").ToString(),
                    Icon = Application.Current.TryFindResource("imgEmail") as System.Windows.Media.ImageSource,
                    Command = Commands.SendWebMeetingEmails,
                    CommandParameter = selectedItem
                });
            }

            (sender as Telerik.Windows.Controls.RadContextMenu).ItemsSource = items;
        }
    }
}
