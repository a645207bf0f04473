/*
 * Hosts a docking layout of presence panes, an active calls pane, a queue calls pane and a remote
 * groups pane, plus a search box for placing calls. The constructor binds the view models and sets
 * the title. Window_Loaded subscribes to Biz events and builds the panes from the profile's saved
 * PresenceLayout XML. OnContentRendered closes the loading overlay and sets _isContentRendered,
 * which lets AdjustLayout show or hide the queue and remote panes and move off-screen windows back
 * into view. A disconnect tears the panes down once and saves both layouts, a reconnect rebuilds
 * them, and closing saves the layouts and window geometry and removes the Biz subscriptions.
 */
#region

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Linq;
using MyPhone.Notifications;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using _soldeLin.Helpers;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Queue;
using Screen = System.Windows.Forms.Screen;
using Size = System.Windows.Size;

#endregion

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for PresenceInfoLargeWindow.xaml
    /// </summary>
    public partial class PresenceInfoLargeWindow : Window
    {
        #region Fields




        #endregion

        #region Properties

        /// <summary>
        /// Profile row whose PresenceLayout string holds the saved docking XML. When it is null,
        /// layout loading and saving are skipped.
        /// </summary>
        private AccountsData.ProfileInfoRow _profileInfoRow;
        /// <summary>
        /// Plain accessor over _profileInfoRow. Setting it after construction changes which profile
        /// later queue and docking saves write to.
        /// </summary>
        public AccountsData.ProfileInfoRow CurrentProfile
        {
            get { return _profileInfoRow; }
            set { _profileInfoRow = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Repeats the assignment made in BindToViewModel, so the search box reads whatever
        /// collection the singleton exposes at the time of the call.
        /// </summary>
        public void RebindPhoneBookSearchContacts()
        {
            this.txtEnterNameOrNumber.ItemsSource = PhoneBookContactVM.Instance.PhoneBookSearchContacts;
        }

        

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor
        /// </summary>
        public PresenceInfoLargeWindow(AccountsData.ProfileInfoRow profileInfoRow)
        {
            try
            {
                //Localization
                LocalizationManager.Manager = new CustomLocalizationManager();

                // Must run before BindToViewModel, because that method uses txtEnterNameOrNumber,
                // which the XAML creates.
                InitializeComponent();

                // Sets the DataContext to the groups view model and fills the search box with
                // phone book contacts.
                BindToViewModel();
                
                // Stored after binding. Nothing earlier in the constructor reads the profile.
                _profileInfoRow = profileInfoRow;
                // The title is the localized resource text, with " - " and the extension title
                // added when one exists. For example, resource "Presence" and extension title
                // "201" give "Presence - 201".
                if (string.IsNullOrEmpty(MainGlobalOperationsVM.Instance.ExtensionFullTitle))
                {
                    Title = TryFindResource("PresenceInfoTitle").ToString();
                }
                else
                {
                    Title = TryFindResource("PresenceInfoTitle").ToString() + " - " + MainGlobalOperationsVM.Instance.ExtensionFullTitle;
                }
            }
            catch (Exception exception)
            {
                // Any failure here is logged and swallowed, so the window can still be shown
                // partly initialized.
                Log.Error("Error occurred when initializing presence large window");
                Log.Exception(exception);
            }
        }

        #region Window Resize and Location Adjustements

        /// <summary>
        /// Returns true when something moved. If the window's top-left corner lies on no screen,
        /// the window is resized to fill the primary working area. Each floating pane's tool window
        /// whose corner lies on no screen is placed in a row starting at (50, 50) and stepping 100
        /// px to the right. A pane move by itself sets the flag only when that row wraps.
        /// </summary>
        private bool AdjustPrimaryWindowAndFloatingPanes()
        {
            var adjusted = false;
            try
            {
                //Adjust if left and top not within working area
                var primaryScreen = Screen.PrimaryScreen;
                // Left and Top are doubles rounded to ints for System.Drawing.Point. If either is
                // NaN, Convert.ToInt32 throws and the catch below skips all remaining adjustment.
                var primaryWindowLeft = Convert.ToInt32(Left);
                var primaryWindowTop = Convert.ToInt32(Top);
                var primaryWindowTopLeft = new System.Drawing.Point(primaryWindowLeft, primaryWindowTop);
                // Secondary screens are collected once here and reused for every tool window check
                // below.
                var otherScreens = Screen.AllScreens.Where(x => !x.Primary).ToList();
                if (!primaryScreen.Bounds.Contains(primaryWindowTopLeft))
                {
                    //Primary screen does not contain the point, check other screens
                    var point1InOtherScreen = false;
                    foreach (var screen in otherScreens)
                    {
                        if (screen.Bounds.Contains(primaryWindowTopLeft))
                        {
                            point1InOtherScreen = true;
                        }
                    }
                    // Reached when no secondary screen contains the corner either.
                    if (otherScreens.Count() == 0 || !point1InOtherScreen)
                    {
                        //All screens do not contain this point, so adjust
                        Top = primaryScreen.WorkingArea.Top;
                        Left = primaryScreen.WorkingArea.Left;
                        Width = primaryScreen.WorkingArea.Width;
                        Height = primaryScreen.WorkingArea.Height;
                        adjusted = true;
                    }
                }
                
                //Adjust floating panes
                var floatingPanes = myRadDock.Panes.Where(x => x.IsFloatingOnly || x.IsFloating).ToList();
                // Placement cursor for off-screen tool windows. Only adjustedLeft advances until
                // it wraps.
                var adjustedLeft = 50.0;
                var adjustedTop = 50.0;
                
                foreach (var radPane in floatingPanes)
                {
                    // Walks up to the ToolWindow hosting the floating pane. Panes without one are
                    // skipped.
                    var parentWindow = radPane.ParentOfType<ToolWindow>();
                    if (parentWindow != null)
                    {
                        var toolWindowLeft = Convert.ToInt32(parentWindow.Left);
                        var toolWindowTop = Convert.ToInt32(parentWindow.Top);
                        var toolWindowTopLeft = new System.Drawing.Point(toolWindowLeft, toolWindowTop);
                        if (!primaryScreen.Bounds.Contains(toolWindowTopLeft))
                        {
                            //Primary screen does not contain the point, check other screens
                            var point2InOtherScreen = false;
                            foreach (var screen in otherScreens)
                            {
                                if (screen.Bounds.Contains(toolWindowTopLeft))
                                {
                                    point2InOtherScreen = true;
                                }
                            }
                            if (otherScreens.Count() == 0 || !point2InOtherScreen)
                            {
                                //All screens do not contain this point, so adjust
                                parentWindow.Top = adjustedTop;
                                parentWindow.Left = adjustedLeft;
                                // Example with a 1920 px wide working area: windows go at x = 50,
                                // 150, ... 1850. The next step gives 1950, which is greater than
                                // 1920, so x resets to 50 and y becomes 150. Later wraps keep y at
                                // 150.
                                adjustedLeft = adjustedLeft + 100.0;
                                if (adjustedLeft > primaryScreen.WorkingArea.Width)
                                {
                                    adjustedLeft = 50.0;
                                    adjustedTop = 150.0;
                                    adjusted = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error("Error occurred when trying to adjust primary and floating rad panes");
                Log.Exception(exception);
            }
            return adjusted;
        }

        private void AdjustLayout()
        {
            // Both checks are assigned before the test so both always run, with no short-circuit.
            var adjusted1 = ShowHideRemoteGroupsInfo();
            var adjusted2 = ShowHideQueueInfo();
            if (adjusted1 || adjusted2)
            {
                // Queued after the BeginInvoke calls that unhide panes in the two checks, so at
                // equal priority the panes become visible before positions are checked. The layout
                // is saved only if repositioning moved something.
                Dispatcher.BeginInvoke(new Action(() =>
                                           {
                                               var adjusted = AdjustPrimaryWindowAndFloatingPanes();
                                               if (adjusted)
                                               {
                                                   SaveDockingLayout();
                                               }
                                           }));
            }
        }



        #endregion

        /// <summary>
        /// Closes the overlay opened in Window_Loaded. It then sets _isContentRendered, without
        /// which the show/hide checks in AdjustLayout do nothing.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            ShowLoadingParams(false);
            _isContentRendered = true;
            AdjustLayout();
        }
        #endregion

        #region Update methods

        /// <summary>
        /// Updates my phone connection
        /// </summary>
        /// <param name="isConnected"></param>
        public void UpdateMyPhoneConnection(bool isConnected)
        {
            if (isConnected)
            {
                // Re-enables the grid that the disconnect branch disabled, then rebuilds the panes
                // and remote group data.
                mainGrid.IsEnabled = true;

                PopulateDockingWithData();
                remoteGrpsCtrl.PopulateData();

                // Set again here because the disconnect branch clears it. Without it, AdjustLayout
                // would not show or hide any panes.
                _isContentRendered = true;
                AdjustLayout();
                _isAlreadyDisconnected = false;
            }
            else
            {
                // Teardown runs only once per disconnect. Repeated false calls do nothing until a
                // true call resets _isAlreadyDisconnected.
                if (!_isAlreadyDisconnected)
                {
                    _isContentRendered = false;

                    _isAlreadyDisconnected = true;
                    // The panes are unassigned and remote data cleared before the layouts are
                    // saved, so the saved docking XML is taken after UnassignPanes runs.
                    PresencePaneManager.UnassignPanes(myRadDock);
                    remoteGrpsCtrl.ClearData();
                    SaveQueueLayout();
                    SaveDockingLayout();
                    mainGrid.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Writes the queue view model state into the current profile. Called on disconnect and on
        /// close.
        /// </summary>
        private void SaveQueueLayout()
        {
            QueuePersistence.SaveToProfile(CurrentProfile, QueueCollectionsVM.Instance);
        }

        #endregion

        #region Docking

        /// <summary>
        /// Set while SaveDockingLayout runs so a nested call returns without saving.
        /// </summary>
        private bool _isSavingLayout;

        /// <summary>
        /// Compares the calling thread with the window's dispatcher thread. Callers use the result
        /// to choose between a direct call and Dispatcher.BeginInvoke.
        /// </summary>
        private bool IsRunningInUIThread()
        {
            var resultToReturn = Thread.CurrentThread == this.Dispatcher.Thread;
            return resultToReturn;
        }

        /// <summary>
        /// Converts the profile's PresenceLayout string to UTF-8 bytes and passes them to the
        /// docking control's LoadLayout. A null profile, a deleted row or an empty layout leaves
        /// the current layout unchanged. Load errors are logged and swallowed.
        /// </summary>
        private void LoadDockingLayout(RadDocking dockCtrl)
        {
            try
            {
                var currentProfile = CurrentProfile;
                if (currentProfile != null)
                {
                    // Checked before reading PresenceLayout, because reading fields of a deleted
                    // DataRow throws.
                    if (currentProfile.RowState != DataRowState.Deleted)
                    {
                        if (!string.IsNullOrEmpty(currentProfile.PresenceLayout))
                        {
                            var presenceLayoutMemStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(currentProfile.PresenceLayout));
                            presenceLayoutMemStream.Seek(0, SeekOrigin.Begin);
                            dockCtrl.LoadLayout(presenceLayoutMemStream);
                            presenceLayoutMemStream.Close();
                            presenceLayoutMemStream.Dispose();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error("Error occurred when loading docking layout from xml");
                Log.Exception(exception);
            }
        }

        /// <summary>
        /// Serializes the current docking layout to text and checks it with XDocument.Parse. Only
        /// well-formed XML replaces the profile's PresenceLayout and is written to the profiles XML
        /// file. Malformed output is logged and leaves the previously stored layout in place.
        /// </summary>
        private void SaveDockingLayout()
        {
            if (!_isSavingLayout)
            {
                // Guards against re-entry: a call made while a save is running skips the save.
                _isSavingLayout = true;
                try
                {
                    var currentProfile = CurrentProfile;
                    if (currentProfile != null)
                    {
                        if (currentProfile.RowState != DataRowState.Deleted)
                        {
                            var presenceLayoutMemStream = new MemoryStream();
                            myRadDock.SaveLayout(presenceLayoutMemStream);
                            // Rewinds after SaveLayout writes, so the reader starts at the first
                            // byte rather than at the end of the stream.
                            presenceLayoutMemStream.Seek(0, SeekOrigin.Begin);
                            var sr = new StreamReader(presenceLayoutMemStream);
                            var previousLayout = sr.ReadToEnd();
                            var wellFormed = true;
                            try
                            {
                                XDocument.Parse(previousLayout);
                            }
                            catch (Exception exception)
                            {
                                wellFormed = false;
                                Log.Error("Error occurred when parsing presence layout - not well formed");
                                Log.Exception(exception);
                            }
                            if (wellFormed)
                            {
                                currentProfile.PresenceLayout = previousLayout;
                                // Commits the pending row change so the Accounts data is marked
                                // unchanged before the profiles file is saved.
                                ProfilesInfo.Instance.Accounts.AcceptChanges();
                                ProfilesInfo.Instance.SaveProfilesInXml();
                            }
                            presenceLayoutMemStream.Close();
                            presenceLayoutMemStream.Dispose();
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Error("Error occurred when saving presence docking layout in xml");
                    Log.Exception(exception);
                }
            }
            _isSavingLayout = false;
        }

        /// <summary>
        /// Entry point that can be called from any thread. Off the UI thread the save is only
        /// queued, so this method returns before the layout is stored.
        /// </summary>
        public void SaveDockingLayoutToXml()
        {
            if (IsRunningInUIThread())
            {
                SaveDockingLayout();
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() => SaveDockingLayout()));
            }
        }

        

        #endregion

        #region Bind to view model

        private void BindToViewModel()
        {
            // Groups view model singleton used as the source for the window's XAML bindings.
            DataContext = GroupsInfoVM.Instance;
            this.txtEnterNameOrNumber.ItemsSource = PhoneBookContactVM.Instance.PhoneBookSearchContacts;
        }

        #endregion

        #region Close Window

        /// <summary>
        /// Teardown run from Window_Closed. It disposes the system menu, saves the queue and
        /// docking layouts, removes the Biz handlers, clears bindings, stores the window geometry
        /// in the global settings row, and closes InputBoxWindows.
        /// </summary>
        private void CloseThisWindow()
        {
            try
            {
                systemMenu.Dispose();
                SaveQueueLayout();
                // Window_Closed runs on the UI thread, so this saves synchronously rather than
                // queuing.
                SaveDockingLayoutToXml();

                // Biz.Instance is a singleton. Removing the handlers added in Window_Loaded stops
                // it from calling AdjustLayout or changing the title on this closed window.
                Biz.Instance.MainFullTitleChanged -= Instance_MainFullTitleChanged;
                Biz.Instance.RemoteGroupsInfoChanged -= Instance_RemoteGroupsInfoChanged;
                Biz.Instance.QueueInfoChanged -= Instance_QueueInfoChanged;

                // Clearing DataContext and ItemsSource detaches the window from the view model
                // singletons.
                DataContext = null;
                txtEnterNameOrNumber.ItemsSource = null;

                
                
                //Save window attributes
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.PresenceWindowTop = Convert.ToInt32(Top);
                // Position is taken from Left/Top and size from ActualWidth/ActualHeight, each
                // rounded to an int, along with whether the window is maximized.
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.PresenceWindowLeft = Convert.ToInt32(Left);
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.PresenceWindowWidth = Convert.ToInt32(ActualWidth);
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.PresenceWindowHeight = Convert.ToInt32(ActualHeight);
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.IsPresenceWindowMaximized =
                    WindowState == WindowState.Maximized;
                // Commits the settings row before the global settings are written out.
                ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.AcceptChanges();
                ProfilesInfo.Instance.SaveApplicationGlobalSettings();

                //Added as a fix to be certain windows closed correctly on parent closing
                foreach (Window window in Application.Current.Windows)
                {
                    // Closes every open InputBoxWindow in the application, whether or not this
                    // window opened it.
                    if (window is InputBoxWindow)
                    {
                        window.Close();
                    }
                }

            }
            catch (Exception exception)
            {
                Log.Error("Error occurred when closing presence large window");
                Log.Exception(exception);
            }
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Handle for the loading overlay. It is non-null only while the overlay is shown.
        /// </summary>
        private LoadingWindow.LoadingWindowParams _loadingWindowParams;
        /// <summary>
        /// Gates the show/hide checks. It becomes true after the first render or a reconnect and
        /// false after a disconnect.
        /// </summary>
        private bool _isContentRendered;
        /// <summary>
        /// Makes the disconnect teardown in UpdateMyPhoneConnection run once until the next
        /// reconnect.
        /// </summary>
        private bool _isAlreadyDisconnected;

        /// <summary>
        /// Shows or closes an overlay covering the window's client area. The size is the actual
        /// size minus two resize borders in width, and two borders plus the caption in height. For
        /// example, 800×600 with 4 px borders and a 23 px caption gives 792×569. The top-left
        /// corner is the client origin in screen coordinates.
        /// </summary>
        private void ShowLoadingParams(bool show)
        {
            if (show)
            {
                _loadingWindowParams = new LoadingWindow.LoadingWindowParams
                {
                    TopLeft = PointToScreen(new Point(0, 0)),
                    Size =
                        new Point(ActualWidth - (2*SystemParameters.ResizeFrameVerticalBorderWidth),
                                  ActualHeight - (2*SystemParameters.ResizeFrameHorizontalBorderHeight) -
                                  SystemParameters.CaptionHeight),
                    Text = TryFindResource("LoadingPresence").ToString(),
                    Parent = this
                };

                _loadingWindowParams.Show();
            }
            else
            {
                // The close path also tolerates a call when no overlay is open, such as a render
                // after the overlay was already closed.
                if (_loadingWindowParams != null)
                {
                    _loadingWindowParams.Close();
                    _loadingWindowParams = null;
                }
            }
        }

        /// <summary>
        /// Applies the global background, the search box style from window resources, and, for the
        /// white theme only, the main font brush as the search box border. Other themes keep the
        /// border set in XAML.
        /// </summary>
        private void SetBrushesAndIcons()
        {
            Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
            txtEnterNameOrNumber.TextBoxStyle = Resources["CustomRadAutoCompleteTextBoxStyle"] as Style;
            // The stored setting is cast to the ApplicationTheme enum to choose the border
            // handling.
            var selectedTheme = (ApplicationTheme)ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.ApplicationTheme;
            switch (selectedTheme)
            {
                case ApplicationTheme.WhiteTheme:
                    txtEnterNameOrNumber.BorderBrush = MainGlobalOperationsVM.Instance.MainFontBrush;
                    break;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Order on load: brushes, loading overlay, Biz subscriptions, then pane population. The
        /// overlay stays up until OnContentRendered closes it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetBrushesAndIcons();
                ShowLoadingParams(true);
                
                // Each subscription here is matched by a removal in CloseThisWindow.
                Biz.Instance.MainFullTitleChanged += Instance_MainFullTitleChanged;
                Biz.Instance.RemoteGroupsInfoChanged += Instance_RemoteGroupsInfoChanged;
                Biz.Instance.QueueInfoChanged += Instance_QueueInfoChanged;
                
                PopulateDockingWithData();

            }
            catch (Exception exception)
            {
                Log.Error("Error occurred in window load event in presence large window");
                Log.Exception(exception);
            }
        }
        

        private void Window_Closed(object sender, EventArgs e)
        {
            CloseThisWindow();
        }

        /// <summary>
        /// Calls App.CheckSuspendedMode each time the window becomes active.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            App.CheckSuspendedMode();
        }



        /// <summary>
        /// A queue change rechecks pane visibility and, if a pane changed, the window positions.
        /// </summary>
        void Instance_QueueInfoChanged(object sender)
        {
            AdjustLayout();
        }



        /// <summary>
        /// A remote group change triggers the same visibility and position check as a queue change.
        /// </summary>
        void Instance_RemoteGroupsInfoChanged(object sender)
        {
            AdjustLayout();
        }

        #endregion

        #region Initial loading

        /// <summary>
        /// Loads the saved layout first, then calls GroupAdded for each local presence group and
        /// removes panes left without a group. Pane headers and titles are set from resources even
        /// when there is no profile. A missing resource makes ToString throw, which is logged and
        /// ends the method.
        /// </summary>
        private void PopulateDockingWithData()
        {
            try
            {
                var currentProfile = CurrentProfile;
                if (currentProfile != null)
                {
                    if (!string.IsNullOrEmpty(currentProfile.PresenceLayout))
                    {
                        LoadDockingLayout(myRadDock);
                    }

                    foreach (var localGroup in GroupsInfoVM.Instance.LocalPresenceMembers)
                    {
                        PresencePaneManager.GroupAdded(localGroup, myRadDock);
                    }

                    // Runs after every local group was added, so panes restored from the saved
                    // layout that match no current group are dropped.
                    PresencePaneManager.RemoveUnassignedPanes(myRadDock);

                }
                activeCallsDocPane.Header = TryFindResource("ActiveCalls").ToString();
                activeCallsDocPane.Title = TryFindResource("ActiveCalls").ToString();
                queueCallsRadPane.Header = TryFindResource("QueueCalls").ToString();
                queueCallsRadPane.Title = TryFindResource("QueueCalls").ToString();
                remoteGroupsPane.Header = TryFindResource("RemotePresence").ToString();
                remoteGroupsPane.Title = TryFindResource("RemotePresence").ToString();
            }
            catch (Exception exception)
            {
                Log.Error("Error occurred when loading presence info large window");
                Log.Exception(exception);
            }
        }

        #endregion

        #region Refresh after changes in configuration

        /// <summary>
        /// Inserted adds the group's pane and Deleted removes it. Any other action changes no pane,
        /// but the docking layout is saved in every case.
        /// </summary>
        public void RefreshExtensionGroupOnly(PresenceInfoChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case ActionType.Inserted:
                        PresencePaneManager.GroupAdded(e.LocalGroup, myRadDock);
                        break;
                    case ActionType.Deleted:
                        PresencePaneManager.GroupDeleted(e.LocalGroup, myRadDock);
                        break;
                }
                SaveDockingLayout();
            }
            catch (Exception exception)
            {
                Log.Error("Error occurred when refreshing extension groups only");
                Log.Exception(exception);
            }
        }

        #endregion

        #region Radpane localization and control visibility

        /// <summary>
        /// Does nothing and returns false until content has rendered. With remote groups present it
        /// unhides a hidden pane, and with none it hides a visible pane. Unhiding is queued on the
        /// dispatcher while hiding is immediate. The method returns true as soon as either change
        /// is requested.
        /// </summary>
        private bool ShowHideRemoteGroupsInfo()
        {
            var adjusted = false;
            if (_isContentRendered)
            {
                try
                {
                    if (GroupsInfoVM.Instance.RemoteGroupInfo.Count() > 0)
                    {
                        if (remoteGroupsPane.IsHidden)
                        {
                            Dispatcher.BeginInvoke(new Action(() => remoteGroupsPane.IsHidden = false));
                            adjusted = true;
                        }
                    }
                    else if (GroupsInfoVM.Instance.RemoteGroupInfo.Count() == 0)
                    {
                        if (!remoteGroupsPane.IsHidden)
                        {
                            remoteGroupsPane.IsHidden = true;
                            adjusted = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Error("Error occurred when showing or hiding remote groups info");
                    Log.Exception(exception);
                }
            }
            return adjusted;
        }

        /// <summary>
        /// Same rules as the remote groups check, applied to the queue pane and the queue info
        /// count.
        /// </summary>
        private bool ShowHideQueueInfo()
        {
            var adjusted = false;
            if (_isContentRendered)
            {
                try
                {
                    if (QueueCallsVM.Instance.QueueInfo.Count() > 0)
                    {
                        if (queueCallsRadPane.IsHidden)
                        {
                            Dispatcher.BeginInvoke(new Action(() => queueCallsRadPane.IsHidden = false));
                            adjusted = true;
                        }
                    }
                    else if (QueueCallsVM.Instance.QueueInfo.Count() == 0)
                    {
                        if (!queueCallsRadPane.IsHidden)
                        {
                            queueCallsRadPane.IsHidden = true;
                            adjusted = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Error("Error occurred when showing or hiding queue info");
                    Log.Exception(exception);
                }
            }
            return adjusted;
        }



        /// <summary>
        /// Builds the title in the same format as the constructor. An empty text leaves only the
        /// resource title.
        /// </summary>
        private void ChangeMainWindowTitle(string titleText)
        {
            if (string.IsNullOrEmpty(titleText))
            {
                Title = TryFindResource("PresenceInfoTitle").ToString();
            }
            else
            {
                Title = TryFindResource("PresenceInfoTitle").ToString() + " - " + titleText;
            }
        }

        /// <summary>
        /// The event can arrive on another thread, so the title change is marshalled to the
        /// dispatcher when needed.
        /// </summary>
        private void Instance_MainFullTitleChanged(object sender, MainTitleEventArgs e)
        {
            if (IsRunningInUIThread())
            {
                ChangeMainWindowTitle(e.MainTitle);
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() => ChangeMainWindowTitle(e.MainTitle)));
            }
        }

        #endregion

        #region Call work

        /// <summary>
        /// Dials the raw search text as an extension, with no cleanup. It then clears the box and
        /// moves focus to the dock and then the main window.
        /// </summary>
        private void imgMakeCall_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtEnterNameOrNumber.SearchText))
            {
                Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(txtEnterNameOrNumber.SearchText, CallDestinationType.Extension));
                txtEnterNameOrNumber.SearchText = string.Empty;
                myRadDock.Focus();
                Application.Current.MainWindow.Focus();
            }
        }

        /// <summary>
        /// Dials the selected contact's own number after trimming it and removing parentheses and
        /// hyphens. For example, " (12) 34-56 " becomes "12 3456", since inner spaces remain. A
        /// contact with no number only clears the text and keeps focus in the box.
        /// </summary>
        private void txtEnterNameOrNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //If contact has been selected
            if (txtEnterNameOrNumber.SelectedItem != null)
            {
                //Call number from contact
                var selectedItem = txtEnterNameOrNumber.SelectedItem as PhoneBookContact;
                if (!string.IsNullOrEmpty(selectedItem.OwnNumber))
                {
                    var numberToCall =
                        selectedItem.OwnNumber.Trim()
                                    .Replace("(", string.Empty)
                                    .Replace(")", string.Empty)
                                    .Replace("-", string.Empty);
                    Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(numberToCall, CallDestinationType.Extension));
                    txtEnterNameOrNumber.SearchText = string.Empty;
                    myRadDock.Focus();
                    Application.Current.MainWindow.Focus();
                }
                else
                {
                    txtEnterNameOrNumber.SearchText = string.Empty;
                    txtEnterNameOrNumber.Focus();
                }
            }
        }

        /// <summary>
        /// Pressing Return does the same as clicking the call image.
        /// </summary>
        private void txtEnterNameOrNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(txtEnterNameOrNumber.SearchText))
                {
                    Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(txtEnterNameOrNumber.SearchText, CallDestinationType.Extension));
                    txtEnterNameOrNumber.SearchText = string.Empty;
                    myRadDock.Focus();
                    Application.Current.MainWindow.Focus();
                }
            }
        }

        #endregion

        /// <summary>
        /// Makes the pane being dragged over the active pane of the dock.
        /// </summary>
        private void radPane_PreviewDragEnter(object sender, DragEventArgs e)
        {
            var pane = sender as RadPane;
            if (pane != null)
            {
                myRadDock.ActivePane = pane;
            }
        }

        /// <summary>
        /// Created in Window_SourceInitialized and disposed first in CloseThisWindow.
        /// </summary>
        private SystemMenu systemMenu;
        
        /// <summary>
        /// SourceInitialized is the first point at which the window has a native handle for the
        /// system menu to attach to.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            systemMenu = new SystemMenu(this, SystemCloseCommand);
        }

        /// <summary>
        /// Callback passed to SystemMenu. It sets App.IsPresenceWindowRequired to false and returns
        /// false.
        /// </summary>
        private bool SystemCloseCommand()
        {
            App.IsPresenceWindowRequired = false;
            return false;
        }
    }
}
