/*
 * Sets up a user control that lets the user pick which call-forwarding profile to view or edit.
 * When it loads, it labels the profile buttons with names from the current user's profile status
 * items and applies the app-wide font family and brush to each button. Each button's click handler
 * runs ChangeViewCommand with a matching ForwardingProfileView value, so the owner of this control
 * decides how the view actually changes. ChangeViewCommand must be assigned before any button is
 * clicked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

#pragma warning disable 1591
namespace _soldeLin.Views.ForwardingRules
{
    public partial class ForwardingProfilesListView : UserControl 
    {

        /// <summary>
        /// View change command
        /// </summary>
        public System.Windows.Input.ICommand ChangeViewCommand { get; set; }

        public ForwardingProfilesListView()
        {
            // Creates the XAML-named buttons that the Loaded handler and the click handlers refer
            // to.
            InitializeComponent();
        }

        //Localization and Other Initializations
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With no status items, every button keeps its XAML content and styling. Otherwise the
            // block reads items 0 through 4 by position, so the list needs at least five entries.
            if (ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems.Count() > 0)
            {
                // Positions 0, 1 and 2 map to Available, Away and Out of Office, and their
                // CustomName values are shown as they are.
                this.btnAvailable.Content = ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[0].CustomName;
                this.btnAvailable.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnAvailable.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
                this.btnAway.Content = ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[1].CustomName;
                this.btnAway.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnAway.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
                this.btnOOO.Content = ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[2].CustomName;
                this.btnOOO.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnOOO.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
                // The two custom profiles fall back to a fixed label when they have no name. For
                // example, a null or empty CustomName at position 3 shows "Custom1", while "Night"
                // shows "Night".
                Func<string, string, string> nameOrFallback = delegate(string value, string fallback)
                {
                    return string.IsNullOrEmpty(value) ? fallback : value;
                };
                this.btnCustom1.Content = nameOrFallback(ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[3].CustomName, "Custom1");
                this.btnCustom1.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnCustom1.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
                this.btnCustom2.Content = nameOrFallback(ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[4].CustomName, "Custom2");
                this.btnCustom2.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnCustom2.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
                // The Exceptions label comes from a resource lookup by key rather than from the
                // profile items.
                this.btnExceptions.Content = this.TryFindResource("Exceptions").ToString();
                this.btnExceptions.FontFamily = ViewModel.MainGlobalOperationsVM.Instance.MainFontFamily;
                this.btnExceptions.Foreground = ViewModel.MainGlobalOperationsVM.Instance.MainFontBrush;
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            // Going back asks for the Default view rather than one of the profile views.
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Default);
        }

        private void btnAvailable_Click(object sender, RoutedEventArgs e)
        {
            // Each profile handler passes the ForwardingProfileView value that matches the
            // position its button's label came from.
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Available);
        }

        private void btnOOO_Click(object sender, RoutedEventArgs e)
        {
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.OutOfOffice);
        }

        private void btnCustom1_Click(object sender, RoutedEventArgs e)
        {
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Custom1);
        }

        private void btnCustom2_Click(object sender, RoutedEventArgs e)
        {
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Custom2);
        }

        private void btnExceptions_Click(object sender, RoutedEventArgs e)
        {
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Exceptions);
        }

        private void btnAway_Click(object sender, RoutedEventArgs e)
        {
            // Away is reached from the button labelled with status item 1.
            ChangeViewCommand.Execute(Helpers.ForwardingProfileView.Away);
        }
    }
}
#pragma warning restore 1591
