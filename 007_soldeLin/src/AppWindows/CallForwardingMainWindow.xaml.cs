/*
 * Hosts the call forwarding editor in one window whose content is switched by the CurrentView
 * dependency property. Each change of CurrentView runs a switch that either closes the window or
 * builds a fresh list, profile editor or exceptions view in callForwardingContentControl. The same
 * switch sets the title and shows or hides the Save/Cancel bar. Child list and exceptions views
 * navigate by running a shared command that sets CurrentView, while Save and Cancel return to the
 * main view. While loaded, the window listens to Biz for forwarding updates and closes once the
 * channel is missing or unauthenticated.
 */
using _soldeLin.Helpers;
using _soldeLin.Views;
using _soldeLin.Views.ForwardingRules;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using _soldeLin.ViewModel;
using _soldeLin.ExtendedControls;
using System.Diagnostics;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for CallForwardingMainWindow.xaml
    /// </summary>
    public partial class CallForwardingMainWindow : MyWindow
    {
        #region Private Fields

        /// <summary>
        /// Created once in the constructor and handed to the list and exceptions views. Its
        /// parameter must be a ForwardingProfileView value, because it is cast and assigned to
        /// CurrentView.
        /// </summary>
        private ICommand _changeViewCommand;

        #endregion

        #region Public Fields

        public ForwardingProfileView CurrentView
        {
            get { return (ForwardingProfileView)GetValue(CurrentViewProperty); }
            set { SetValue(CurrentViewProperty, value); }
        }

        /// <summary>
        /// When true, any later switch to MainView closes the window instead of showing the list.
        /// It is still false while the constructor runs, so the first main view is always built.
        /// </summary>
        public bool CloseOnMainView { get; set; }

        /// <summary>
        /// Defaults to MainView. The changed callback fires only when the value actually changes,
        /// so assigning the view that is already current does nothing.
        /// </summary>
        public static readonly DependencyProperty CurrentViewProperty = DependencyProperty.Register("CurrentView", typeof(ForwardingProfileView), typeof(CallForwardingMainWindow), new FrameworkPropertyMetadata(ForwardingProfileView.MainView, CurrentViewChanged));

        #endregion

        #region Constructor and Window Loaded Event

        public CallForwardingMainWindow()
        {
            this.InitializeComponent();

            _changeViewCommand = new DelegateCommand((x) => { CurrentView = (ForwardingProfileView)x; });

            // Needed because CurrentView starts at its default MainView, which raises no change
            // callback, so the content would otherwise start empty.
            ShowMainView();
        }


        /// <summary>
        /// Applies the shared title bar and background brushes, then subscribes to Biz forwarding
        /// updates. MyWindow_Unloaded removes the handler, so it is attached only while the window
        /// is loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
            //Events
            Biz.Instance.UpdateCallForwardingInfo += Instance_UpdateCallForwardingInfo;
        }

        #endregion


        void Instance_UpdateCallForwardingInfo(object sender)
        {
            // Closes when there is no channel or it is not authenticated; the sender argument is
            // not used.
            if (App.Channel == null || App.Channel.IsAuthenticated == false)
            {
                Close();
            }
        }
        #region CurrentView Property Changed

        /// <summary>
        /// Static callback registered in the property metadata; it forwards to the instance handler
        /// of the window whose CurrentView changed.
        /// </summary>
        static void CurrentViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CallForwardingMainWindow).Instance_ForwardingProfileViewChanged(d);
        }

        void Instance_ForwardingProfileViewChanged(object sender)
        {
            switch (CurrentView)
            {
                case ForwardingProfileView.Default:
                    ShowDefault();
                    break;
                case ForwardingProfileView.MainView:
                    ShowMainView();
                    break;
                case ForwardingProfileView.Available:
                    ShowAvailable();
                    break;
                case ForwardingProfileView.Away:
                    ShowAway();
                    break;
                case ForwardingProfileView.OutOfOffice:
                    ShowOutOfOffice();
                    break;
                case ForwardingProfileView.Custom1:
                    ShowCustom1();
                    break;
                case ForwardingProfileView.Custom2:
                    ShowCustom2();
                    break;
                case ForwardingProfileView.Exceptions:
                    ShowExceptions();
                    break;
            }
        }

        #endregion

        #region Set Dialog Window Title From Forwarding Profile Helpers

        /// <summary>
        /// A non-empty CustomName wins; otherwise the profile name is used, with "Out of office"
        /// shown as "DND". For example, Name "Out of office" with an empty CustomName gives "DND",
        /// while CustomName "Meeting" gives "Meeting". A null profile leaves the title unchanged.
        /// </summary>
        void SetTitle(ForwardingProfile profile)
        {
            if (profile == null)
                return;

            var name = profile.Name.Equals("Out of office") ? "DND" : profile.Name;

            SetTitle(string.IsNullOrEmpty(profile.CustomName) ? name : profile.CustomName);
        }

        void SetTitle(string title)
        {
            txtTitle.Content = title;
        }

        #endregion

        #region Show Content Helpers

        void ShowDefault()
        {
            this.Close();
        }

        void ShowMainView()
        {
            SetTitle(this.TryFindResource("CallForwarding").ToString());

            // Checked after the title is set, so a window that is closing skips building the list
            // view.
            if (CloseOnMainView)
            {
                Close();
                return;
            }
            ///Show Main View
            callForwardingContentControl.Content = new ForwardingProfilesListView()
            {
                ChangeViewCommand = _changeViewCommand
            };
            //Hide the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Collapsed;
        }

        void ShowAvailable()
        {
            // Each editor method builds a new view instance around the profile from
            // CurrentUserProfileInfo, stretches mainRow and shows the Save/Cancel bar.
            SetTitle(DialPadOperationsVM.Instance.CurrentUserProfileInfo.AvailableFwProfile);

            callForwardingContentControl.Content = new AvailableForwardingProfileView()
            {
                AvailableProfile = DialPadOperationsVM.Instance.CurrentUserProfileInfo.AvailableFwProfile
            };
            //Make the main row expand to fit the content
            mainRow.Height = new GridLength(1d, GridUnitType.Star);
            //Show the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Visible;
        }

        void ShowAway()
        {
            SetTitle(DialPadOperationsVM.Instance.CurrentUserProfileInfo.AwayFwProfile);

            callForwardingContentControl.Content = new AwayForwardingProfilesView()
            {
                AwayProfile = DialPadOperationsVM.Instance.CurrentUserProfileInfo.AwayFwProfile
            };
            //Make the main row expand to fit the content
            mainRow.Height = new GridLength(1d, GridUnitType.Star);
            //Show the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Visible;
        }

        void ShowOutOfOffice()
        {
            SetTitle(DialPadOperationsVM.Instance.CurrentUserProfileInfo.OOOFwProfile);

            callForwardingContentControl.Content = new AwayForwardingProfilesView()
            {
                AwayProfile = DialPadOperationsVM.Instance.CurrentUserProfileInfo.OOOFwProfile
            };
            //Make the main row expand to fit the content
            mainRow.Height = new GridLength(1d, GridUnitType.Star);
            //Show the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Custom1 uses the available-style editor and Custom2 the away-style editor, both flagged
        /// with ShowCustomProfile and IsCustomProfile.
        /// </summary>
        void ShowCustom1()
        {
            SetTitle(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Custom1Profile);

            callForwardingContentControl.Content = new AvailableForwardingProfileView()
            {
                ShowCustomProfile = true,
                IsCustomProfile = true,
                AvailableProfile = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Custom1Profile
            };
            //Make the main row expand to fit the content
            mainRow.Height = new GridLength(1d, GridUnitType.Star);
            //Show the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Visible;

        }

        void ShowCustom2()
        {
            SetTitle(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Custom2Profile);
            callForwardingContentControl.Content = new AwayForwardingProfilesView()
            {
                ShowCustomProfile = true,
                IsCustomProfile = true,
                AwayProfile = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Custom2Profile
            };
            //Make the main row expand to fit the content
            mainRow.Height = new GridLength(1d, GridUnitType.Star);
            //Show the save & cancel buttons
            gridBottom.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Unlike the profile editors, this keeps the previous title and mainRow height and hides
        /// the Save/Cancel bar. The exceptions view gets the shared command to change views.
        /// </summary>
        void ShowExceptions()
        {
            callForwardingContentControl.Content = new ExceptionsView()
            {
                ChangeViewCommand = _changeViewCommand
            };
            gridBottom.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion


        #region Window Buttons Events

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The content is tested against each editor type in turn. When Save returns true the
        /// window goes back to MainView; when it returns false the editor stays open with its
        /// current input.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (callForwardingContentControl.Content is AvailableForwardingProfileView)
            {
                var view = callForwardingContentControl.Content as AvailableForwardingProfileView;

                if (view.Save())
                {
                    CurrentView = ForwardingProfileView.MainView;
                }
            }

            if (callForwardingContentControl.Content is AwayForwardingProfilesView)
            {
                var view = callForwardingContentControl.Content as AwayForwardingProfilesView;

                if (view.Save())
                {
                    CurrentView = ForwardingProfileView.MainView;
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The bar is visible only in editor views, so CurrentView differs from MainView here
            // and the change callback fires. The edit view is then replaced by a new list without
            // calling Save, or the window closes when CloseOnMainView is set.
            CurrentView = ForwardingProfileView.MainView;
        }

        #endregion

        private void MyWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the handler added in Window_Loaded, so the Biz singleton stops calling this
            // window after it is unloaded.
            Biz.Instance.UpdateCallForwardingInfo -= Instance_UpdateCallForwardingInfo;
        }

        private void btnInformation_Click(object sender, RoutedEventArgs e)
        {
            // The help address comes from the ForwardingUri resource. An empty value opens
            // nothing; otherwise it is parsed as a Uri and its absolute form is passed to
            // Process.Start.
            var uriStr = this.TryFindResource("ForwardingUri").ToString();
            if (!string.IsNullOrEmpty(uriStr))
            {
                var uri = new Uri(uriStr);
                Process.Start(new ProcessStartInfo(uri.AbsoluteUri));
            }
        }


    }
}
