/*
 * A WPF user control offering actions on one voicemail: play it on the phone, play it locally,
 * call the caller back, mark it heard or new, go back, and delete it. The voicemail arrives
 * through SetDataContext as an IVoicemailInfo. Each handler casts DataContext back to that
 * interface and does nothing when the cast fails. Marking, going back and deleting then raise a
 * control-in-view change on Biz.Instance with ControlInView.VoiceMailInfo. Button visibility is
 * recomputed from the transfer and CTI state on Biz.Instance whenever the control's visibility
 * changes.
 */
using System;
using System.IO;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhonePlugins;

namespace _soldeLin.Views
{
    /// <summary>
    /// Interaction logic for VoiceMailInfoOperations.xaml
    /// </summary>
    public partial class VoiceMailInfoOperations
    {
        private string _fileName = string.Empty;
 
        public VoiceMailInfoOperations()
        {
            InitializeComponent();
            // With a null DataContext, every button handler is a no-op until SetDataContext
            // supplies a voicemail.
            DataContext = null;
        }

        public void SetDataContext(IVoicemailInfo voiceMailInfo)
        {
            DataContext = voiceMailInfo;
        }

        private void SetVoiceMailHeard(bool isHeard)
        {
            var voiceMailInfo = DataContext as IVoicemailInfo;
            if (voiceMailInfo != null)
            {
                voiceMailInfo.SetVoiceMailHeard(isHeard);
            }
        }

        private void btnPlayOnPhone_Click(object sender, RoutedEventArgs e)
        {
            var voiceMailInfo = DataContext as IVoicemailInfo;
            if (voiceMailInfo != null)
            {
                voiceMailInfo.PlayOnPhone();
            }
        }

        private void PlayStream(Stream sound)
        {
            SoundPlayer player = new SoundPlayer(sound);
            player.Play();
        }

        private void btnCall_Click(object sender, RoutedEventArgs e)
        {
            var voiceMailInfo = DataContext as IVoicemailInfo;
            if (voiceMailInfo != null)
            {
                // The callback is not dialled here; an outgoing-call event is raised with the
                // caller ID as an extension destination and default call options.
                Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(voiceMailInfo.CallerID, CallDestinationType.Extension, default(MakeCallOptions)));
            }
        }

        private void btnMarkAsHeard_Click(object sender, RoutedEventArgs e)
        {
            SetVoiceMailHeard(true);
            // Marking does not refresh this control; it switches the shown view back through the
            // shared Biz.Instance event.
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.VoiceMailInfo));
        }

        private void btnMarkAsNew_Click(object sender, RoutedEventArgs e)
        {
            SetVoiceMailHeard(false);
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.VoiceMailInfo));
        }

        private void btnDownloadVoiceMail_Click(object sender, RoutedEventArgs e)
        {
            var voiceMailInfo = DataContext as IVoicemailInfo;
            if (voiceMailInfo != null)
            {
                voiceMailInfo.PlayVoicemail();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Recomputed on both showing and hiding: the call button is hidden whenever CTI is
            // established outside a transfer.
            btnCall.Visibility = Biz.Instance.IsCTIEstablishedNotInTransfer ? Visibility.Collapsed : Visibility.Visible;

            if ((bool)e.NewValue)
            {
                Visibility visibility = (Biz.Instance.IsInTransfer ? Visibility.Collapsed : Visibility.Visible);
                btnDownloadVoiceMail.Visibility = visibility;
                // For example, during a transfer all four buttons collapse; with CTI established
                // but no transfer, only this one collapses; otherwise all are visible.
                btnPlayOnPhone.Visibility = Biz.Instance.IsCTIEstablishedNotInTransfer ? Visibility.Collapsed : visibility;
                btnMarkAsHeard.Visibility = visibility;
                btnMarkAsNew.Visibility = visibility;
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.VoiceMailInfo));
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            var voiceMailInfo = DataContext as IVoicemailInfo;
            if (voiceMailInfo != null)
            {
                // Without an authenticated channel the click does nothing and logs nothing.
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    try
                    {
                        RequestDeleteVoiceMail voicemailRequest = new RequestDeleteVoiceMail { Id = voiceMailInfo.ID };
                        var response = App.Channel.Request(voicemailRequest);
                        // A response of another type passes silently; a failed acknowledgement is
                        // only logged, and the local file is still removed and the view switched.
                        if (response is ResponseAcknowledge)
                        {
                            if (!((ResponseAcknowledge)response).Success.Value)
                                Log.Error("Error occurred when deleting voice mail");
                        }
                        
                        // The local copy lives in a VMBox folder under the user's roaming
                        // application data, named by the voicemail's FileName.
                        string targetPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIAPhone for Windows", "VMBox", voiceMailInfo.FileName);
                        if (File.Exists(targetPath))
                            File.Delete(targetPath);

                        Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.VoiceMailInfo));

                    }
                    catch (Exception ex)
                    {
                        // Any exception from the request or the file removal ends up here and
                        // leaves the view unchanged.
                        Log.Error("Error occurred when deleting voice mail");
                        Log.Exception(ex);
                    }

                }
            }
        }
    }
}
