/*
 * Lets the user pick, upload, record or play the voicemail greeting for one profile status slot,
 * or for the default slot when ProfileIndex is -1. Update rebuilds the combo box from GreetingsVM.
 * The first item has an empty-string tag for the default greeting, and each file name follows,
 * with the file currently assigned to slot ProfileIndex + 1 selected. Choosing an item sends
 * RunSetGreeting for that slot and rolls the selection back on failure. Browsing uploads a .wav
 * and then assigns it, and recording sends a record request to the phone. Both go through
 * CreateFile, which asks before reusing an existing name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using MyPhone.Notifications;
using ProtoBuf;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using _soldeLin.AppWindows;
using _soldeLin.Converters;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    public partial class VoicemailGreetingSetter: UserControl
    {
        /// <summary>
        /// True while the selection is being changed in code, by Update and by the rollback in the
        /// selection handler, so cmbGreetingFileList_SelectionChanged ignores those changes instead
        /// of sending them as new assignments.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// Upload limit in bytes: the MaxUploadSizeKb setting times 1024, so the default of 2048
        /// gives 2,097,152.
        /// </summary>
        private readonly int _maxUploadSize;
        
        private static readonly StatusIconConverter _statusIconConverter = new StatusIconConverter();

        /// <summary>
        /// Validates names typed for a recorded greeting. It rejects empty names, reserved device
        /// names such as CON, NUL, COM1 or LPT1 (optionally with an extension), names starting with
        /// a dot, and any control character or one of \ &lt; &gt; ' ? * : " ; | /.
        /// </summary>
        private static readonly Regex ValidFileNameRegex = new Regex(
            @"^(?!^(PRN|AUX|CLOCK\$|NUL|CON|COM\d|LPT\d|\..*)(\..+)?$)[^\x00-\x1f\\<>'?*:\"";|/]+$", RegexOptions.IgnoreCase);


        public VoicemailGreetingSetter()
        {
            InitializeComponent();
            // Clears any inherited data context; Update fills the widgets in code.
            DataContext = null;
            _maxUploadSize = App.UserConfig.GetInt("MaxUploadSizeKb", 2048) * 1024;
        }

        public int ProfileIndex { get; set; }


        public void Update()
        {
            // Hides the control and stops when the current profile has fewer than five status
            // items or no greeting file names are loaded.
            if (DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems.Count < 5 ||
                GreetingsVM.Instance.FileNames == null)
            {
                Visibility = Visibility.Collapsed;
                return;
            }

            _isUpdating = true;

            // ProfileIndex -1 is the default slot: it shows the default title instead of a status
            // icon.
            if (ProfileIndex == -1)
            {
                lblDefaultTitle.Visibility = Visibility.Visible;
                imgStatusIcon.Visibility = Visibility.Hidden;
            }
            else
            {
                lblDefaultTitle.Visibility = Visibility.Collapsed;
                imgStatusIcon.Visibility = Visibility.Visible;
                imgStatusIcon.Source =
                    (ImageSource)
                        _statusIconConverter.Convert(
                            DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[ProfileIndex].Name,
                            null, null, null);
                imgStatusIcon.ToolTip =
                    DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[ProfileIndex].CustomName;

            }

            // The first item is tagged with an empty string, so choosing it assigns an empty file
            // name to the slot. It also stays selected when no file name matches.
            cmbGreetingFileList.Items.Clear();
            var item0 = new RadComboBoxItem
            {
                Content =
                    TryFindResource(ProfileIndex == -1
                        ? "Voicemail_GreetingsSystemDefault"
                        : "Voicemail_GreetingsPlayDefault").ToString(),
                Tag = ""
            };
            cmbGreetingFileList.Items.Add(item0);

            cmbGreetingFileList.SelectedIndex = 0;

            if (GreetingsVM.Instance.GreetingFiles != null && GreetingsVM.Instance.FileNames != null)
            {
                // Slot numbers are ProfileIndex + 1, so the default slot is 0. For example,
                // ProfileIndex 2 reads GreetingFiles[3], or an empty name when the array has three
                // or fewer entries.
                var n = ProfileIndex + 1; // ordinal number in greeting list
                var fileName = GreetingsVM.Instance.GreetingFiles.Length > n ? GreetingsVM.Instance.GreetingFiles[n] : string.Empty;
                foreach (var greeting in GreetingsVM.Instance.FileNames)
                {
                    var item = new RadComboBoxItem { Content = greeting, Tag = greeting };
                    cmbGreetingFileList.Items.Add(item);
                    // Selects the item that matches the assigned file; if a name appears twice,
                    // the later item wins.
                    if (greeting == fileName)
                    {
                        cmbGreetingFileList.SelectedIndex = cmbGreetingFileList.Items.Count - 1;
                    }
                }
            }

            Visibility = Visibility.Visible;
            _isUpdating = false;
        }

        /// <summary>
        /// Reads the whole file into memory and uploads it to the greetings folder under
        /// uploadedFileName. Only after a successful upload is it assigned to this slot, and once
        /// that succeeds the voicemail view in the main window, if present, reloads its greetings.
        /// Each failure is logged and ends the chain.
        /// </summary>
        void _UploadGreeting(string fileName, string uploadedFileName)
        {
            byte[] file = File.ReadAllBytes(fileName);

            var uploadRequest = new RequestPutFile
            {
                Folder = UsersFolder.GreetingsFolder,
                FileName = uploadedFileName,
                Content = file
            };
            RequestHelper.RunRequestAsync(uploadRequest, (successUpload, msgUpload) =>
            {
                if (!successUpload)
                {
                    Log.Error("Couldn't upload greeting file {0}", fileName);
                    return;
                }

                GreetingsVM.Instance.RunSetGreeting(ProfileIndex + 1, uploadedFileName, (success, msg) =>
                {
                    if (!success)
                    {
                        Log.Error("Couldn't set uploaded greeting {0}", uploadedFileName);
                        return;
                    }
                    var voicemailView = ((MainWindow) Application.Current.MainWindow).GetControl(ControlInView.VoiceMailInfo) as VoicemailView;
                    if (voicemailView != null) voicemailView.RefreshGreetings();
                });
            }, TryFindResource("Voicemail_GreetingsUploadingFile").ToString());
        }

        private void btnGreetingBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dlg = new OpenFileDialog { Filter = "WAV Files (*.wav)|*.wav", CheckFileExists = true, ReadOnlyChecked = true };
                if (dlg.ShowDialog() != true)
                    return;

                var fileName = dlg.FileName;
                if (string.IsNullOrEmpty(fileName)) return;
                // The extension is checked again after the dialog, so only names ending in .wav,
                // in any letter case, go on.
                if (!Path.GetExtension(fileName).Equals(".wav", StringComparison.InvariantCultureIgnoreCase))
                    return;

                // A file over the limit gets a message showing the limit in KB (_maxUploadSize /
                // 1024) and is not uploaded.
                if (new FileInfo(fileName).Length > _maxUploadSize)
                {
                    new MessageWindow(TryFindResource("MainTitle").ToString(), string.Format(TryFindResource("Voicemail_UploadedFileTooLarge").ToString(), _maxUploadSize/1024), Application.Current.MainWindow, false).Show();
                    return;
                }

                // The server-side name drops apostrophes and forces a lowercase extension, e.g.
                // C:\rec\Bob's.WAV becomes Bobs.wav.
                var uploadedFileName = Path.GetFileNameWithoutExtension(fileName).Replace("'", "") + ".wav";

                CreateFile(uploadedFileName, ()=> _UploadGreeting(fileName, uploadedFileName));
            }

            catch (Exception ex)
            {
                Log.Error("Error during browsing or uploading file for greeting");
                Log.Exception(ex);
            }
        }

        private void CreateFile(string uploadedFileName, Action action)
        {
            // A name counts as existing when any combo item's Tag equals it; the default item's
            // empty tag never matches a non-empty name.
            var dups = cmbGreetingFileList.Items.Cast<RadComboBoxItem>().Any(item => item.Tag.Equals(uploadedFileName));

            if (dups)
            {
                var msg = new MessageWindow(TryFindResource("Voicemail_SetGreetingsTitle").ToString(), string.Format(TryFindResource("Voicemail_GreetingsReplaceFileConfirmMessage").ToString(), uploadedFileName), Application.Current.MainWindow, true);
                // For an existing name the action is handed to a confirmation window instead of
                // running at once.
                msg.ShowFakeDialog(action, null);
            }
            else
            {
                action();
            }
        }

        private string GetFileName()
        {
            // Expects an item to be selected; its tag is the file name, or an empty string for the
            // default item.
            var item = (RadComboBoxItem)cmbGreetingFileList.SelectedItem;
            var tag = (string)item.Tag;
            return tag;
        }

        private void cmbGreetingFileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isUpdating) return;

            var fileName = GetFileName();

            // Sends the new assignment for slot ProfileIndex + 1. On failure the previously
            // selected item is restored with _isUpdating set, so the restore does not send a
            // second request.
            GreetingsVM.Instance.RunSetGreeting(ProfileIndex + 1, fileName, (success, msg) =>
            {
                if (!success)
                {
                    Log.Error("Couldn't set greeting {0}", fileName);
                    if (e.RemovedItems.Count > 0)
                    {
                        _isUpdating = true;
                        cmbGreetingFileList.SelectedItem = e.RemovedItems[0];
                        _isUpdating = false;
                    }
                    return;
                }
            });
        }

        private void btnRecordGreeting_Click(object sender, RoutedEventArgs e)
        {
            var msgWindow = new MessageWindow(TryFindResource("Voicemail_RecordGreeting").ToString(), TryFindResource("Voicemail_RecordGreetingMessage").ToString(), Application.Current.MainWindow, true)
            {
                ShowInputTextBox = true,
                ValidateEnteredText = text => ValidFileNameRegex.IsMatch(text)
            };
            // Once the dialog's action runs, .wav is appended to the entered name when missing,
            // and CreateFile checks that name for duplicates. Then a record request carrying the
            // entered text as its file name goes to the phone.
            msgWindow.ShowFakeDialog(() =>
            {
                var uploadedFileName = msgWindow.EnteredText;
                if (!uploadedFileName.EndsWith(".wav")) uploadedFileName += ".wav";
                CreateFile(uploadedFileName, () =>
                {
                    var msg = new RequestRecordVMGreetingFromPhone
                    {
                        FileName = msgWindow.EnteredText,
                    };
                    RequestHelper.RunRequestAsync(msg, null, null);
                });
            }, null);
        }

        private void btnGreetingPlayOnPhone_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var fileName = GetFileName();

                // The default item has an empty tag, so nothing is played for it.
                if (string.IsNullOrEmpty(fileName))
                    return;
                var msg = new RequestPlayVMGreetingOnPhone()
                {
                    FileName = fileName,
                };
                RequestHelper.RunRequestAsync(msg, null, null);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The play-on-phone and record buttons are shown only while Biz reports no CTI
            // connection, and this is checked again each time visibility changes.
            btnGreetingPlayOnPhone.Visibility = Biz.Instance.IsCTIEstablished ? Visibility.Collapsed : Visibility.Visible;
            btnRecordGreeting.Visibility = Biz.Instance.IsCTIEstablished ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
