/*
 * Applies extension-info notifications to a WebRtcInboundRuleList. HandleWebRtcInboundRules clears
 * the list on a full update and copies the chat status and quick meeting link when present. It
 * then passes each rule in the notification to WebRtcInboundRuleUpdated, which deletes, patches or
 * replaces the local rule with the same Id. Update copies only the fields a notification carries,
 * so partial updates leave the other fields intact.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Helpers;
using MyPhone.Notifications;

#endregion

namespace _soldeLin.MyPhoneClient.WebRtc
{
	static class WebRtcInboundRuleProcessor
	{
		#region Methods

		private static void Update(WebRtcInboundRule dest, MyPhone.Notifications.WebRtcInboundRule src)
		{
			// Absent fields keep their value: a notification carrying only IsEnabled = false
			// disables the rule without touching its DID or URL.
			if (src.Id.HasValue) dest.Id = src.Id.Value;
			if (src.DID != null) dest.DID = src.DID;
			if (src.CallUrl != null) dest.CallUrl = src.CallUrl;
			if (src.IsEnabled.HasValue) dest.IsEnabled = src.IsEnabled.Value;
		}

		private static WebRtcInboundRule CreateRule(MyPhone.Notifications.WebRtcInboundRule src)
		{
			var rule = new WebRtcInboundRule();
			Update(rule, src);
			return rule;
		}

		private static void WebRtcInboundRuleUpdated(WebRtcInboundRuleList rules, MyPhone.Notifications.WebRtcInboundRule src)
		{
			// src.Id is nullable, so a notification without an Id matches nothing: Deleted and
			// Updated then do nothing, and FullUpdate adds a new rule.
			WebRtcInboundRule target = rules.Items.FirstOrDefault(x => x.Id == src.Id);
			switch (src.Action)
			{
				case (ActionType.Deleted):
					if (target != null)
						rules.Items.Remove(target);
					break;
				case (ActionType.Updated):
					if (target != null)
						Update(target, src);
					break;
				// Removing and re-adding moves the rule to the end, so DefaultRule changes when
				// this rule was the first enabled one and another enabled rule follows it.
				case (ActionType.FullUpdate):
					#region Insert
					if (target != null)
						rules.Items.Remove(target);

					rules.Items.Add(CreateRule(src));
					#endregion
					break;
				default:
					break;
			}
		}

		private static void WebRtcInboundRulesUpdated(WebRtcInboundRuleList rules, List<MyPhone.Notifications.WebRtcInboundRule> src)
		{
			foreach (var rule in src)
			{
				WebRtcInboundRuleUpdated(rules, rule);
			}
		}

		public static void HandleWebRtcInboundRules(WebRtcInboundRuleList rules, MyPhone.Notifications.MyExtensionInfo extensionInfo)
		{
            try
            {
                if (extensionInfo == null)
                {
                    return;
                }
                if (extensionInfo.Action == ActionType.FullUpdate)
                {
                    // Clearing first lets the rules sent with a full update replace the whole
                    // list.
                    rules.Items.Clear();
                }
                if (extensionInfo.ChatStatus.HasValue)
                {
                    rules.ChatStatus = extensionInfo.ChatStatus.Value;
                }
                if (extensionInfo.QuickMeetingLink != null)
                {
                    rules.QuickMeetingLink = extensionInfo.QuickMeetingLink;
                }
                if (extensionInfo.WebRtcInboundRules == null)
                {
                    return;
                }
                switch (extensionInfo.WebRtcInboundRules.Action)
                {
                    case (ActionType.FullUpdate):
                    case (ActionType.Updated):
                        WebRtcInboundRulesUpdated(rules, extensionInfo.WebRtcInboundRules.Items);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                // An exception stops processing and is logged, and any rules already applied stay
                // in place.
                Log.Error("Error occurred when handling webrtc inbound rules");
                Log.Exception(exception);
            }
        }
		#endregion
	}
}
