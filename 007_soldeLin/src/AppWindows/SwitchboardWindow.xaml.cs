/*
 * The main switchboard window. On construction it restores bounds, maximized state and pane and
 * column proportions from the global settings row, and when closed it writes them back. The Layout
 * dependency property holds those proportions while the window is open. The settings button opens
 * either the wallboard dialog or the switchboard settings dialog, depending on the current mode.
 * The switchboard settings dialog edits a copy that is copied back only on OK.
 */
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Queue;
using _soldeLin.Services;
using _soldeLin.Services.PhoneBook;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Wallboard;
using _soldeLin.Views.Switchboard;
using System;
using System.Windows;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for SwitchboardWindow.xaml
    /// </summary>
    public partial class SwitchboardWindow : Window
    {
        /// <summary>
        /// Defaults to false and is not set anywhere in this window's own code.
        /// </summary>
        public static readonly DependencyProperty IsFullscreenProperty = DependencyProperty.Register("IsFullscreen", typeof(bool), typeof(SwitchboardWindow),
            new FrameworkPropertyMetadata(false));
        
        public static readonly DependencyProperty IsIdleProperty = DependencyProperty.Register("IsIdle", typeof(bool), typeof(SwitchboardWindow), 
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// No default value; the constructor sets it from the saved settings, and
        /// SaveWindowsPosition writes it back.
        /// </summary>
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register("Layout", typeof(ViewModel.Switchboard.SwitchboardLayout), typeof(SwitchboardWindow));             

        /// <summary>
        /// Created in Window_SourceInitialized and disposed in CloseThisWindow, so it exists only
        /// between those two events.
        /// </summary>
        private SystemMenu _systemMenu;

        public SwitchboardWindow()
        {
            InitializeComponent();
            // Runs in the constructor, so the saved bounds and Layout are in place before the
            // window is first shown.
            RestoreWindowsPosition();
        }

        /// <summary>
        /// Reads back what SaveWindowsPosition stores; bounds of 0 (the defaults) were never saved.
        /// </summary>
        private void RestoreWindowsPosition()
        {
            AccountsData.ApplicationGlobalSettingsRow applicationGlobalSettingsRow = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            // A width or height of 0 means nothing was saved, so the size from the XAML is kept.
            // Both must be positive for any saved bound to be used.
            if (applicationGlobalSettingsRow.SwitchboardWindowWidth > 0 && applicationGlobalSettingsRow.SwitchboardWindowHeight > 0)
            {
                Top = applicationGlobalSettingsRow.SwitchboardWindowTop;
                Left = applicationGlobalSettingsRow.SwitchboardWindowLeft;
                Width = applicationGlobalSettingsRow.SwitchboardWindowWidth;
                Height = applicationGlobalSettingsRow.SwitchboardWindowHeight;
            }

            // The layout is built from the row even when no bounds were saved, so Layout is never
            // null after construction.
            var layout = new ViewModel.Switchboard.SwitchboardLayout();
            layout.SetHorizontalProportion(applicationGlobalSettingsRow.SwitchboardLayoutLeft, applicationGlobalSettingsRow.SwitchboardLayoutRight);
            layout.SetVerticalProportion(applicationGlobalSettingsRow.SwitchboardLayoutTop, applicationGlobalSettingsRow.SwitchboardLayoutBottom);
            layout.ActiveCallsLayout.SetActiveCallsColumnsProportion(applicationGlobalSettingsRow.ActiveCallsCallerColumnWidth,
                applicationGlobalSettingsRow.ActiveCallsCalleeColumnWidth, applicationGlobalSettingsRow.ActiveCallsDurationColumnWidth);
            Layout = layout;

            // Maximizing after setting the bounds makes the saved size the one the window returns
            // to when restored.
            if (applicationGlobalSettingsRow.IsSwitchboardWindowMaximized)
            {
                WindowState = WindowState.Maximized;
            }
        }
        
        private void SaveWindowsPosition()
        {
            AccountsData.ApplicationGlobalSettingsRow applicationGlobalSettingsRow = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            // Convert.ToInt32 rounds halves to even, so a Left of 100.5 is stored as 100 and 101.5
            // as 102.
            applicationGlobalSettingsRow.SwitchboardWindowTop = Convert.ToInt32(Top);
            applicationGlobalSettingsRow.SwitchboardWindowLeft = Convert.ToInt32(Left);
            applicationGlobalSettingsRow.SwitchboardWindowWidth = Convert.ToInt32(Width);
            applicationGlobalSettingsRow.SwitchboardWindowHeight = Convert.ToInt32(Height); 

            double left, right;
            Layout.GetHorizontalProportion(out left, out right);
            applicationGlobalSettingsRow.SwitchboardLayoutLeft = left;
            applicationGlobalSettingsRow.SwitchboardLayoutRight = right; 
            
            double top, bottom;            
            Layout.GetVerticalProportion(out top, out bottom);
            applicationGlobalSettingsRow.SwitchboardLayoutTop = top;
            applicationGlobalSettingsRow.SwitchboardLayoutBottom = bottom;

            double callerColumn, calleeColumn, timeColumn;
            Layout.ActiveCallsLayout.GetActiveCallsColumnsProportion(out callerColumn, out calleeColumn, out timeColumn);

            applicationGlobalSettingsRow.ActiveCallsCallerColumnWidth = callerColumn;
            applicationGlobalSettingsRow.ActiveCallsCalleeColumnWidth = calleeColumn;
            applicationGlobalSettingsRow.ActiveCallsDurationColumnWidth = timeColumn;

            applicationGlobalSettingsRow.IsSwitchboardWindowMaximized = WindowState == WindowState.Maximized;
            // Commits the row's pending edits in memory, making them its current values.
            applicationGlobalSettingsRow.AcceptChanges();
        }

        private void CloseThisWindow()
        {
            try
            {
                // Runs first inside the try, so if disposing the menu throws, the position is not
                // saved and InputBoxWindows stay open. The error is only logged.
                _systemMenu.Dispose();
                this.DataContext = null;
                
                this.SaveWindowsPosition();
                // Closes every open InputBoxWindow in the application, including any a different
                // window owns.
                foreach (Window wnd in System.Windows.Application.Current.Windows)
                    if (wnd is InputBoxWindow)
                    {
                        wnd.Close();                        
                    }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when closing presence large window");
                Log.Exception(ex);
            }
        }

        private void SetBrushesAndIcons()
        {
            Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;            
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {                 
              // A failure here is logged and the window still loads with its XAML background.
              SetBrushesAndIcons();                             
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred in window load event in presence large window");
                Log.Exception(ex);
            }
        }
      
        private void Window_Closed(object sender, EventArgs e)
        {
            // Saving and cleanup run on Closed, after the window has already gone.
            CloseThisWindow();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            App.CheckSuspendedMode();
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized is the first point where the window has a native handle for the
            // system menu to attach to.
            this._systemMenu = new SystemMenu(this, new SystemMenu.HandleSystemCommand(SystemCloseCommand));
        }

        private bool SystemCloseCommand()
        {
            // close dynamic panel window in presence main window also
            App.IsPresenceWindowRequired = false;
            return false;
        }

        public bool IsFullscreen
        {
            get { return (bool)GetValue(IsFullscreenProperty); }
            set { SetValue(IsFullscreenProperty, value); }
        }

        
        
        public bool IsIdle
        {
            get { return (bool) GetValue(IsIdleProperty); }
            set { SetValue(IsIdleProperty, value); }
        }

        /// <summary>
        /// The pane and column proportions that SaveWindowsPosition reads back on close.
        /// </summary>
        public ViewModel.Switchboard.SwitchboardLayout Layout
        {
            get { return (ViewModel.Switchboard.SwitchboardLayout)GetValue(LayoutProperty); } set { SetValue(LayoutProperty, value); }
        }            
        
        private void ShowWallboardSettingsDialog()
        {
            IQueuesVM queuesVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Queues;
            IWallboardVM wallboardVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Wallboard;

            WallboardQueuesDialogVM exchange = new WallboardQueuesDialogVM(queuesVM, wallboardVM);
            // The dialog works on the exchange object; the queue choices reach the wallboard only
            // through Apply, followed by Save.
            var dialog = new WallboardSettingsWindow(this, exchange) { Width = 300, Height = 360 };

            if (dialog.ShowDialog() == true)
            {
                exchange.Apply();
                wallboardVM.Save();
            }
        }

        private void ShowSwitchboardSettingsDialog()
        {
            ViewModel.Switchboard.SwitchboardVM sourceSwitchboardVM = DialPadOperationsVM.Instance.Switchboard;
            
            // give the dialog window a copy to work with
            ViewModel.Switchboard.SwitchboardVM swichboardVM = new ViewModel.Switchboard.SwitchboardVM();
            // Edits go to this copy, so Cancel leaves the live SwitchboardVM untouched.
            swichboardVM.CopyFrom(sourceSwitchboardVM);

            try
            {
                IGroupsInfoVM groupsInfoVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.GroupsInfo;
                GroupsVisibilityDialogVM groupsDialogVM = new GroupsVisibilityDialogVM(groupsInfoVM);

                var dialog = new SwitchboardSettingsWindow(this, swichboardVM, groupsDialogVM) { Width = 620, Height = 370 };
                // On OK the steps run in order: copy back, apply group visibility, merge the
                // bridges into the hidden groups, then save. Save comes last so that it stores the
                // merged result.
                if (dialog.ShowDialog() == true)
                {
                    // Apply users choices
                    sourceSwitchboardVM.CopyFrom(swichboardVM);
                    groupsDialogVM.Apply();
                    // HiddenGroupsStorage should contains union of hidden and unavailable groups
                    sourceSwitchboardVM.HiddenGroupsStorage.Merge(groupsInfoVM.Bridges);

                    // Save session daata
                    sourceSwitchboardVM.Save();
                }
            }
            finally
            {
                // The copy is disposed whether the dialog was accepted, cancelled or threw.
                swichboardVM.Dispose();
            }
        }
        
        private void Setting_OnClick(object sender, RoutedEventArgs e)
        {
            DialPadOperationsVM dialpadOperationVM = mainGrid.DataContext as DialPadOperationsVM;
            if (dialpadOperationVM == null)
            {
                // Without a DialPadOperationsVM as the grid's DataContext, the click is ignored.
                return;
            }
            // Wallboard mode opens the wallboard dialog; every other mode opens the switchboard
            // settings dialog.
            if (dialpadOperationVM.Switchboard.SwitchboardMode == ViewModel.Switchboard.SwitchboardMode.WallboardMode)
            {
                ShowWallboardSettingsDialog();
            }
            else
            {
                ShowSwitchboardSettingsDialog();
            }
        }
    }
}
