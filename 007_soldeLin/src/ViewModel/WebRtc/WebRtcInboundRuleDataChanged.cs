/*
 * Keeps the shared WebRtcInboundRuleList in step with the extension's data through the
 * IDataChanged hooks. Clear empties the list's items, while loading from an authenticated channel
 * and handling a MyExtensionInfo notification both hand the extension info to
 * WebRtcInboundRuleProcessor.HandleWebRtcInboundRules. The file also defines WebRtcInboundRule, a
 * bindable item whose four values are stored through SetField from its base view model.
 */
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;

namespace _soldeLin.ViewModel.WebRtc
{
    class WebRtcInboundRuleDataChanged : IDataChanged
    {
        public void Clear()
        {
            WebRtcInboundRuleList.Instance.Items.Clear();
        }

        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            // A null or unauthenticated channel, or one with no MyInfo, leaves the list untouched
            // rather than clearing it.
            if (channel == null || !channel.IsAuthenticated)
                return;

            MyExtensionInfo ei = channel.MyInfo;
            if (ei == null)
                return;

            WebRtcInboundRuleProcessor.HandleWebRtcInboundRules(WebRtcInboundRuleList.Instance, ei);
        }

        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
            // Messages of any other type are ignored, so this handler reacts only to
            // MyExtensionInfo updates.
            var myInfo = message as MyExtensionInfo;
            if (myInfo == null)
                return;

            WebRtcInboundRuleProcessor.HandleWebRtcInboundRules(WebRtcInboundRuleList.Instance, myInfo);
        }

        public static readonly WebRtcInboundRuleDataChanged Instance = new WebRtcInboundRuleDataChanged();
    }

    public class WebRtcInboundRule : _soldeLin.Helpers.Concurrent.ViewModelBase
    {
        private int _id;
        private string _did;
        private string _callUrl;
        private bool _isEnabled;

        public int Id
        {
            get { return _id;}
            set{ this.SetField(ref _id, value, () => Id); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set {this.SetField(ref _isEnabled, value, () => IsEnabled);}
        }

        public string DID
        {
            get { return _did; }
            set
            {
                this.SetField(ref _did, value, () => DID);
            }
        }

        public string CallUrl
        {
            get { return _callUrl; }
            set
            {
                this.SetField(ref _callUrl, value, () => CallUrl);
            }
        }
    }
}
