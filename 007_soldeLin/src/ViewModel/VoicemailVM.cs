/*
 * Wraps one voicemail as a bindable item that can be played on the user's phone or downloaded and
 * opened locally, all through App.Channel; VoiceMailVM holds the bindable list of such items.
 * Setters also raise notifications for the display properties computed from them, and setting
 * ReceivedAt recomputes ReceivedAtLocal. PlayOnPhone and SetVoiceMailHeard send blocking requests
 * keyed by the voicemail's ID. PlayVoicemail starts an asynchronous file request whose callback
 * asks for a save path, writes the bytes, marks the message heard and opens the file. Each channel
 * action does nothing unless the channel exists and is authenticated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using _soldeLin.Interfaces;
using MyPhoneClientChannelNet.Interfaces;
using MyPhone;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using ProtoBuf;
using System.IO;
using Microsoft.Win32;


namespace _soldeLin.ViewModel
{
    public class VoicemailInfo : BaseNotifyPropertyChanged, IVoicemailInfo
    {
        /// <summary>
        /// Values go through the property setters, so each one raises its notifications, and the
        /// ReceivedAt setter fills ReceivedAtLocal as well.
        /// </summary>
        public VoicemailInfo(string callerId, string callerName, int duration, string fileName, UsersFolder userFolder, int id, bool isNew, DateTime receivedAt)
        {
            CallerID = callerId;
            CallerName = callerName;
            Duration = duration;
            FileName = fileName;
            UserFolder = userFolder;
            ID = id;
            IsNew = isNew;
            ReceivedAt = receivedAt;
        }

        private string _callerId;

        public string CallerID
        {
            get { return _callerId; }
            // CallerFullDisplayName is built from CallerID, so its binding is refreshed here too.
            set { _callerId = value; OnPropertyChanged("CallerID"); OnPropertyChanged("CallerFullDisplayName"); }
        }

        private string _callerName;

        public string CallerName
        {
            get { return _callerName; }
            set { _callerName = value; OnPropertyChanged("CallerName"); OnPropertyChanged("CallerFullDisplayName"); }
        }


        public string CallerFullDisplayName
        {
            // For example, CallerID "101" and CallerName "Reception" give "(101) Reception".
            get { return "(" + CallerID + ") " + CallerName; }
        }

        public string DurationString
        {
            get
            {
                // Duration is in milliseconds, so 95000 gives "00:01:35". Only the hours component
                // is shown, so a day or more is not shown in full.
                return TimeSpan.FromMilliseconds(Duration).ToString(@"hh\:mm\:ss");
            }

        }


        private int _duration;

        public int Duration
        {
            get { return _duration; }
            // DurationString is computed from Duration, so it is notified as well.
            set { _duration = value; OnPropertyChanged("Duration"); OnPropertyChanged("DurationString"); }
        }


        private string _fileName;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; OnPropertyChanged("FileName"); }
        }

        private UsersFolder _usersFolder;

        public UsersFolder UserFolder
        {
            get { return _usersFolder; }
            set { _usersFolder = value; OnPropertyChanged("UserFolder"); }
        }


        private int _id;

        public int ID
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("ID"); }
        }

        private bool _isNew;

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; OnPropertyChanged("IsNew"); }
        }

        /// <summary>
        /// Fills ReceivedAtLocal with the local-time form of ReceivedAt; on failure the current time
        /// is used, so the value is always set.
        /// </summary>
        private void SetLocalTime()
        {
            try
            {
                // ToLocalTime treats a value of Unspecified kind as UTC and returns a Local value
                // unchanged.
                ReceivedAtLocal = ReceivedAt.ToLocalTime();
            }
            catch (Exception exp)
            {
                Log.Error("Error occurred when converting UTC time to local time in converter");
                Log.Exception(exp);
                // The fallback keeps ReceivedAtLocal set even when the conversion fails.
                ReceivedAtLocal = DateTime.Now.ToLocalTime();
            }
        }

        private DateTime _receivedAtLocal;

        public DateTime ReceivedAtLocal
        {
            get { return _receivedAtLocal; }
            set { _receivedAtLocal = value; OnPropertyChanged("ReceivedAtLocal"); }
        }


        private DateTime _receivedAt;

        public DateTime ReceivedAt
        {
            get { return _receivedAt; }
            // Runs on every set, including the one in the constructor, which keeps ReceivedAtLocal
            // in step with ReceivedAt.
            set { _receivedAt = value; OnPropertyChanged("ReceivedAt"); SetLocalTime(); }
        }


        public void PlayOnPhone()
        {
            if (App.Channel != null && App.Channel.IsAuthenticated)
            {
                try
                {
                    RequestPlayVoiceMail request = new RequestPlayVoiceMail()
                    {
                        Id = _id,
                    };

                    // Request blocks until the server replies.
                    var response = App.Channel.Request(request);

                    // Any reply other than ResponseAcknowledge is ignored without logging.
                    if (response is ResponseAcknowledge)
                    {
                        // Success is read through .Value, so a reply without the flag throws and
                        // ends in the catch below.
                        if (!((ResponseAcknowledge)response).Success.Value)
                        {
                            // On failure, the server's own message is what gets logged.
                            Log.Error(((ResponseAcknowledge)response).Message);
                        }
                        else
                        {
                            //mark voicemail as played
                            SetVoiceMailHeard(true);
                        }
                    }
                }
                catch (Exception exp)
                {
                    Log.Error("Error occurred when playing voicemail on phone");
                    Log.Exception(exp);
                }
            }
        }

        public void PlayVoicemail()
        {
            if (App.Channel != null && App.Channel.IsAuthenticated)
            {
                // The server looks up the file by folder and file name.
                var request = new RequestGetFile() { Folder = UserFolder, FileName = FileName };
                _fileName = FileName;
                Log.Info("Request to download voicemail file : " + request.FileName);
                // VoiceMailFileReceived runs when the reply arrives; no state object is passed.
                App.Channel.BeginRequest(request, VoiceMailFileReceived, null);
            }
        }

        private void VoiceMailFileReceived(IAsyncResult resp)
        {
            try
            {
                // EndRequest completes the call started in PlayVoicemail and returns the server's
                // reply.
                var response = App.Channel.EndRequest(resp) as ResponseFile;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "wav files (*.wav)|*.wav";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                saveFileDialog.RestoreDirectory = true;
                // Prefills the dialog with the voicemail's file name when there is one.
                if (!string.IsNullOrEmpty(_fileName))
                {
                    saveFileDialog.FileName = _fileName;
                }
                // GetValueOrDefault counts a null dialog result as cancel. On cancel nothing is
                // written and the message stays unheard.
                if (saveFileDialog.ShowDialog().GetValueOrDefault() && !string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    byte[] data = response.Content;
                    Log.Info("Voice mail file downloaded with length : " + data.Length.ToString());
                    File.WriteAllBytes(saveFileDialog.FileName, data);
                    Log.Info("Downloaded voice mail file :" + saveFileDialog.FileName + " saved successfully");
                    Log.Info("Playing downloaded voice mail file :" + saveFileDialog.FileName);
                    // The message is marked heard only after the file has been written, and before
                    // it is opened.
                    SetVoiceMailHeard(true);
                    // Process.Start on a file path opens it with the program registered for .wav
                    // files.
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
                }
            }
            catch (Exception exp)
            {
                Log.Error("Error occurred when downloaded voice mail file received from myphone server");
                Log.Exception(exp);
            }
        }

        /// <summary>
        /// Sends the heard flag for this voicemail's ID, so passing false marks it new again. The
        /// local IsNew property is not updated here.
        /// </summary>
        public void SetVoiceMailHeard(bool isHeard)
        {
            if (App.Channel != null && App.Channel.IsAuthenticated)
            {
                try
                {
                    RequestSetVoiceMailHeard request = new RequestSetVoiceMailHeard()
                    {
                        IsHeard = isHeard,
                        Id = _id,
                    };

                    // This is a blocking call, so PlayOnPhone waits for this second request as
                    // well.
                    var response = App.Channel.Request(request);

                    if (response is ResponseAcknowledge)
                    {
                        // Unlike PlayOnPhone, a failure here logs a fixed message and not the
                        // server's text.
                        if (!((ResponseAcknowledge)response).Success.Value)
                        {
                            Log.Error("Error occurred when setting voice mail heard/new");
                        }
                    }
                }
                catch (Exception exp)
                {
                    Log.Error("Error occurred when setting voicemail as heard/new");
                    Log.Exception(exp);
                }
            }
        }

    }


    /// <summary>
    /// Holds the bindable list of voicemails. Replacing the whole collection raises AllVoiceMails,
    /// and changes inside it are reported by the collection.
    /// </summary>
    public class VoiceMailVM : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Starts out empty, so bindings never see a null list before one is assigned.
        /// </summary>
        private ObservableCollection<IVoicemailInfo> _voiceMailCollection = new ObservableCollection<IVoicemailInfo>();

        public ObservableCollection<IVoicemailInfo> AllVoiceMails
        {
            get { return _voiceMailCollection; }
            set { _voiceMailCollection = value; this.OnPropertyChanged("AllVoiceMails"); }
        }


    }
}
