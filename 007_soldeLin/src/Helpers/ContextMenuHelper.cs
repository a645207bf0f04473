/*
 * Builds the right-click menu entries for the presence list and the phone book, as DynamicMenuItem
 * objects appended to a collection the caller owns. Each Populate method reads the business
 * layer's transfer and CTI flags and the current user's profile, then adds call, voicemail,
 * intercom, conference, chat, pickup and e-mail items only when the clicked record and that state
 * allow them. Most call items run MakeCall or an equivalent delegate with an OutgoingCallEventArgs
 * built when the menu is built. Conference and chat items hand their arguments to IBiz in the same
 * way, so nothing is looked up again when an item is chosen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using _soldeLin.Converters;
using _soldeLin.ViewModel;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.CallHistory;
using _soldeLin.MyPhoneClient.Chat;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.ViewModel.ActiveCalls;

using MyPhonePlugins;
using MyPhone.Notifications;

using Telerik.Windows.Controls;

namespace _soldeLin.Helpers
{
    public class ContextMenuHelper
    {
        /// <summary>
        /// Convenience factory that wires the helper to the application-wide Biz singleton and the
        /// dial-pad view model's resource loader.
        /// </summary>
        public static ContextMenuHelper Create()
        {
            return new ContextMenuHelper(Biz.Instance, DialPadOperationsVM.Instance.ResourceLoader);
        }

        /// <summary>
        /// Both dependencies are kept for the helper's lifetime: IBiz receives every call,
        /// conference and chat request, and the loader supplies every caption and icon.
        /// </summary>
        public ContextMenuHelper(IBiz biz, IResourceLoader resourceLoader)
        {
            _biz = biz;
            _resourceLoader = resourceLoader;
        }

        /// <summary>
        /// Returns a new, unshared collection that callers pass to the Populate and Add methods
        /// below.
        /// </summary>
        public static ObservableCollection<DynamicMenuItem> CreateEmptyContextMenu()
        {
            return new ObservableCollection<DynamicMenuItem>();
        }

        /// <summary>
        /// Picks the contact's name order from the active profile's presence-column setting. With
        /// no active profile, or any order other than last-name-first, it falls back to FullName.
        /// </summary>
        public string GetFullName(PhoneBookContact info)
        {
            var profile = _biz.GetActiveProfile();
            if (profile != null)
            {
                if ((PresenceColumnOrder)profile.PresenceColumnOrder == PresenceColumnOrder.LastNameFirstName)
                {
                    return info.FullNameReverse;
                }
            }

            return info.FullName;
        }

        /// <summary>
        /// Nothing is added when nothing is clicked or the selection is empty. Otherwise items are
        /// appended in a fixed order: call extension, call mobile, voicemail, intercom, conference,
        /// chat, WebRTC link, pickup, e-mail.
        /// </summary>
        public void PopulatePresenceContextMenu(ObservableCollection<DynamicMenuItem> menuItemsCollection, UserPresenceInfo clickedOn,
                                                IList<UserPresenceInfo> selectedItems)
        {
            if (clickedOn == null || selectedItems.Count == 0)
                return;

            // The two flags are read once, so every decision below uses the same snapshot of
            // transfer and CTI state.
            bool inTransfer = _biz.IsInTransfer;
            bool isCTIEstablishedNotInTransfer = _biz.IsCTIEstablishedNotInTransfer;
            // get rid of duplicate items in case of multi display chat group
            var distinctMembers = selectedItems.GroupBy(x => x.UniqueExtensionPath).Select(x => x.First())
                                            .Where(x => !ChatMessagesVM.IsMyUserPresence(x)).ToList();
            // All() is true for an empty list, so this only matters once isEmpty has been ruled
            // out further down.
            bool allAreExtensions = distinctMembers.All(x => x.GetPrefix() != null);
            // True when the selection held only the user's own presence entry, or when every entry
            // collapsed into one of those.
            bool isEmpty = distinctMembers.Count == 0;

            // A null prefix suppresses both direct-call items below. The extension and mobile
            // numbers are dialled with the prefix in front of them.
            string prefix = clickedOn.GetPrefix();
            string description = clickedOn.DisplayName;
            bool isSipParticipant = clickedOn.IsSipParticipant;

            // The prefixed number shown in the single-member conference caption.
            var prefixedNumber = prefix + clickedOn.ExtensionNumber;

            // Offered only outside an established CTI session and not for SIP participants. The
            // Hint shows the same prefixed number that is dialled.
            if (prefix != null && !string.IsNullOrWhiteSpace(clickedOn.ExtensionNumber) && !isSipParticipant && !isCTIEstablishedNotInTransfer)
            {
                var extension = prefix + clickedOn.ExtensionNumber;
                menuItemsCollection.Add(new DynamicMenuItem
                {
                    Hint = extension,
                    CommandDescription = _resourceLoader.GetString("CallExtension"),
                    Text = String.Format("{0} {1} - {2}",
                                _resourceLoader.GetString("CallExtension"),
                                extension,
                                description),
                    Icon = _resourceLoader.GetImage("imgContextMenuCallExtension"),
                    Command = new DelegateCommand(delegate(object param) { _biz.OnOutgoingCallChanged((OutgoingCallEventArgs)param); }),
                    CommandParameter = new OutgoingCallEventArgs(extension, CallDestinationType.Extension)
                });
            }

            // The Hint and caption show the bare mobile number, while the command parameter dials
            // it with the prefix prepended.
            if (prefix != null && !string.IsNullOrWhiteSpace(clickedOn.MobileNumber) && !isSipParticipant && !isCTIEstablishedNotInTransfer)
            {
                menuItemsCollection.Add(new DynamicMenuItem
                {
                    Hint = clickedOn.MobileNumber,
                    CommandDescription = _resourceLoader.GetString("CallMobile"),
                    Text = String.Format("{0} {1} - {2}", _resourceLoader.GetString("CallMobile"), clickedOn.MobileNumber, description),
                    Icon = _resourceLoader.GetImage("imgContextMenuCallMobile"),
                    Command = new DelegateCommand(delegate(object param) { _biz.OnOutgoingCallChanged((OutgoingCallEventArgs)param); }),
                    CommandParameter = new OutgoingCallEventArgs(prefix + clickedOn.MobileNumber, CallDestinationType.Mobile)
                });
            }

            // Voicemail and intercom target the bare extension number. They are skipped for
            // records that carry a bridge number, during a transfer, and when the selection
            // contains only the user.
            if (String.IsNullOrEmpty(clickedOn.BridgeNumber) && !isEmpty && !string.IsNullOrWhiteSpace(clickedOn.ExtensionNumber) && !inTransfer && !isSipParticipant && !isCTIEstablishedNotInTransfer)
            {
                menuItemsCollection.Add(new DynamicMenuItem
                {
                    CommandDescription = _resourceLoader.GetString("LeaveVoicemail"),
                    Text = String.Format("{0} {1} - {2}", _resourceLoader.GetString("LeaveVoicemail"), clickedOn.ExtensionNumber, description),
                    Icon = _resourceLoader.GetImage("imgContextMenuVoiceMail"),
                    Command = new DelegateCommand(delegate(object param) { _biz.OnOutgoingCallChanged((OutgoingCallEventArgs)param); }),
                    CommandParameter = new OutgoingCallEventArgs(clickedOn.ExtensionNumber, CallDestinationType.VoiceMailBox)
                });

                menuItemsCollection.Add(new DynamicMenuItem
                {
                    CommandDescription = _resourceLoader.GetString("Intercom"),
                    Text = String.Format("{0} {1} - {2}", _resourceLoader.GetString("Intercom"), clickedOn.ExtensionNumber, description),
                    Icon = _resourceLoader.GetImage("imgContextMenuIntercom"),
                    Command = new DelegateCommand(delegate(object param) { _biz.OnOutgoingCallChanged((OutgoingCallEventArgs)param); }),
                    CommandParameter = new OutgoingCallEventArgs(clickedOn.ExtensionNumber, CallDestinationType.Intercom)
                });
            }

            // Conference and chat are both skipped during a transfer, and when no selected member
            // remains besides the user.
            if (!isEmpty && !inTransfer)
            {
                // Conference requires that every distinct member has a prefix, so each can be
                // dialled as prefix plus extension.
                if (!isCTIEstablishedNotInTransfer && allAreExtensions && !isSipParticipant)
                {
                    // For example, selecting members 101 and 102 that share prefix p gives members
                    // [p101, p102]. The count is then 2, so the caption carries no number and the
                    // multiple-participants icon is shown.
                    var members = distinctMembers.Select(x => x.GetPrefix() + x.ExtensionNumber).Distinct().ToList();
                    // With a single member, the caption joins the clicked record's prefixed number
                    // with the display name of the member matching members.First().
                    var onlyRealMember = distinctMembers.First(x => x.GetPrefix() + x.ExtensionNumber == members.First());

                    menuItemsCollection.Add(new DynamicMenuItem
                    {
                        CommandDescription = _resourceLoader.GetString("Conference"),
                        Text = string.Format("{0} {1}", _resourceLoader.GetString("Conference"),
                                             members.Count() > 1 ? string.Empty : string.Format("{0} - {1}", prefixedNumber, onlyRealMember.DisplayName)),
                        Icon = _resourceLoader.GetImage("imgContextMenuConference"),
                        MultipleParticipantsIcon = members.Count() > 1 ? _resourceLoader.GetImage("imgMultipleParticipants") : null,
                        Command = new DelegateCommand(delegate(object param) { _biz.OnStartPrivateConference((PrivateConferenceMembersEventArgs)param); }),
                        CommandParameter = new PrivateConferenceMembersEventArgs(members)
                    });
                }

                var profileInfo = DialPadOperationsVM.Instance.CurrentUserProfileInfo;

                // Chat needs a profile that is not offline. A null ChatIsEnabled counts as
                // enabled, because only an explicit false hides chat.
                if (profileInfo != null && profileInfo.ChatStatus != ChatStatusType.Offline &&
                    profileInfo.SystemParameters.ChatIsEnabled != false) 
                    //in the case of a XA9 that does not support chat we would get a default of null
                {
                    //exclude extensions that admin has blocked for chat  
                    var onlyNonBlockedUsersForChat = distinctMembers.Where(x => !profileInfo.ChatBlock.IsExtensionBlockedForChat(x.ExtensionNumber, x.BridgeNumber) && (!x.IsSipParticipant || x.ChatStatus != ChatStatusType.Offline)).ToList();

                    // generate dictionary from selected items, key is extension number, value is extension name
                    var dic = new SortedDictionary<string, string>(onlyNonBlockedUsersForChat.ToDictionary(x =>
                                                        x.UniqueExtensionPath, x => x.DisplayName));
                    // The keys come from distinctMembers, which is already grouped by
                    // UniqueExtensionPath, so ToDictionary meets no duplicate key. The sorted
                    // dictionary orders participants by that path.
                    if (dic.Count > 0)
                    {
                        // A clicked SIP participant gets no chat item, but can still get the
                        // WebRTC link item below.
                        if (!isSipParticipant)
                        {
                            var participant = onlyNonBlockedUsersForChat.First();
                            menuItemsCollection.Add(new DynamicMenuItem
                            {
                                CommandDescription = _resourceLoader.GetString("Chat"),
                                Text = string.Format("{0} {1}", _resourceLoader.GetString("Chat"),
                                           (dic.Count > 1) ? string.Empty : string.Format("{0} - {1}", participant.DisplayExtensionPath, participant.DisplayName)),
                                Icon = _resourceLoader.GetImage("imgContextMenuChat"),
                                MultipleParticipantsIcon = (dic.Count > 1) ? _resourceLoader.GetImage("imgMultipleParticipants") : null,
                                Command =
                                    new DelegateCommand(
                                        delegate(object param) { _biz.OnStartGroupChat((GroupChatParticipantEventArgs)param); }),
                                CommandParameter = new GroupChatParticipantEventArgs(dic)
                            });
                        }
                        // The WebRTC link is offered only for exactly one chat participant, and
                        // only when the inbound rule list has a default rule. It uses the rule
                        // list's own command with the clicked record as parameter.
                        if (dic.Count == 1 && DialPadOperationsVM.Instance.CurrentUserProfileInfo.WebRtcInboundRuleList.HasDefaultRule)
                        {
                            menuItemsCollection.Add(new DynamicMenuItem
                                {
                                    CommandDescription = _resourceLoader.GetString("SendWebRtcLinkViaChat"),
                                    Text = _resourceLoader.GetString("SendWebRtcLinkViaChat"),
                                    Icon = _resourceLoader.GetImage("imgWebConference"),
                                    Command = DialPadOperationsVM.Instance.CurrentUserProfileInfo.WebRtcInboundRuleList.SendWebRtcLinkViaChatCommand,
                                    CommandParameter = clickedOn,
                                });
                        }
                    }
                }
            }

            // check whether call is ringing
            var pickups = LocalConnectionUtils.GetRingingCalls(clickedOn.ExtensionNumber);
            // The ringing calls are captured when the menu is built, and choosing Pick up answers
            // the first one of that list.
            if (pickups.Count > 0)
            {
                menuItemsCollection.Add(new DynamicMenuItem
                {
                    Text = _resourceLoader.GetString("PickUp"),
                    CommandDescription = _resourceLoader.GetString("PickUp"),
                    Icon = _resourceLoader.GetImage("imgContextMenuPickUp"),
                    Command = new DelegateCommand(delegate(object param) { LocalConnectionUtils.Pickup(pickups[0]); })
                });
            }

            // The e-mail item is added only for an address that EmailStringConverter accepts. It
            // is routed through the global EmailCommand, with the address as the parameter.
            if (EmailStringConverter.IsValidEmail(clickedOn.EmailAddress))
            {
                menuItemsCollection.Add(new DynamicMenuItem
                {
                    Text = _resourceLoader.GetString("Email"),
                    Hint = clickedOn.EmailAddress,
                    CommandDescription = _resourceLoader.GetString("Email"),
                    Icon = _resourceLoader.GetImage("imgEmail"),
                    Command = MainGlobalOperationsVM.Instance.EmailCommand,
                    CommandParameter = clickedOn.EmailAddress
                });
            }

        }

        /// <summary>
        /// A null contact yields at most nothing. Apart from the conference and chat items, each
        /// call item goes through AddCallMenuItem, which silently skips empty numbers.
        /// </summary>
        public void PopulateContactContextMenu(ObservableCollection<DynamicMenuItem> items, PhoneBookContact contact)
        {
            bool contactExtIsOK = contact != null && !string.IsNullOrEmpty(contact.ExtensionNumber);
            // isMe compares the contact's extension with the current user's, and it hides
            // voicemail, intercom, conference and chat for the user's own entry.
            bool isMe = contactExtIsOK && DialPadOperationsVM.Instance.CurrentUserProfileInfo != null && contact.ExtensionNumber == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;
            // Bridged contacts lose voicemail and intercom but can still get conference and chat.
            bool isBridged = contactExtIsOK && contact.IsRemoteBridgeContact;

            bool inTransfer = _biz.IsInTransfer;
            bool isCTIEstablishedNotInTransfer = _biz.IsCTIEstablishedNotInTransfer; 

            if (contact != null && !isCTIEstablishedNotInTransfer)
            {
                AddCallMenuItem(items, "CallExtension", "imgContextMenuCallExtension", contact.ExtensionNumber, CallDestinationType.Extension);
                // The contact's Number field is offered as the mobile destination.
                AddCallMenuItem(items, "CallMobile", "imgContextMenuCallMobile", contact.Number, CallDestinationType.Mobile);
            }

            if (contactExtIsOK && !inTransfer && !isMe && !isBridged && !isCTIEstablishedNotInTransfer)
            {
                AddCallMenuItem(items, "LeaveVoicemail", "imgContextMenuVoiceMail", contact.ExtensionNumber, CallDestinationType.VoiceMailBox);
                AddCallMenuItem(items, "Intercom", "imgContextMenuIntercom", contact.ExtensionNumber, CallDestinationType.Intercom);
            }

            // The conference item passes the bare extension string; StartConference wraps it in a
            // one-member list.
            if (contactExtIsOK && !inTransfer && !isMe && !isCTIEstablishedNotInTransfer)
            {
                items.Add(new DynamicMenuItem
                    {
                        Text = _resourceLoader.GetString("Conference"),
                        Icon = _resourceLoader.GetImage("imgContextMenuConference"),
                        Command = new DelegateCommand(StartConference),
                        CommandParameter = contact.ExtensionNumber
                    });
            }

            var profileInfo = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            if (contactExtIsOK && !inTransfer && !isMe && profileInfo != null && profileInfo.ChatStatus != ChatStatusType.Offline &&
                profileInfo.SystemParameters.ChatIsEnabled != false) 
                //in the case of a XA9 that does not support chat we would get a default of null
            {
                // The block check uses OriginalExtensionNumber and BridgeNumber, the same pair the
                // chat request is built from.
                if (!profileInfo.ChatBlock.IsExtensionBlockedForChat(contact.OriginalExtensionNumber, contact.BridgeNumber))
                {
                    items.Add(new DynamicMenuItem
                    {
                        Text = _resourceLoader.GetString("Chat"),
                        Icon = _resourceLoader.GetImage("imgContextMenuChat"),
                        Command = new DelegateCommand(StartChat),
                        CommandParameter = new ChatParticipantEventArgs(contact.OriginalExtensionNumber, GetFullName(contact), contact.BridgeNumber)
                    });
                }
            }

            // The remaining numbers are all sent with the Mobile destination type, whatever their
            // field name.
            if (contact != null && !isCTIEstablishedNotInTransfer)
            {
                AddCallMenuItem(items, "CallMobile2", "imgContextMenuCallMobile", contact.Mobile2, CallDestinationType.Mobile);
                AddCallMenuItem(items, "CallHome", "imgContextMenuHome1", contact.Home, CallDestinationType.Mobile);
                AddCallMenuItem(items, "CallHome2", "imgContextMenuHome2", contact.Home2, CallDestinationType.Mobile);
                AddCallMenuItem(items, "CallBusiness", "imgContextMenuBusiness", contact.Business, CallDestinationType.Mobile);
                AddCallMenuItem(items, "CallBusiness2", "imgContextMenuBusiness", contact.Business2, CallDestinationType.Mobile);
            }

            if (contact != null && EmailStringConverter.IsValidEmail(contact.Email))
            {
                items.Add(new DynamicMenuItem
                {
                    Text = _resourceLoader.GetString("Email"),
                    Icon = _resourceLoader.GetImage("imgEmail"),
                    Command = MainGlobalOperationsVM.Instance.EmailCommand,
                    CommandParameter = contact.Email
                });
            }
        }

        /// <summary>
        /// Redial also uses the Mobile destination type and the extension icon; an empty number
        /// adds nothing.
        /// </summary>
        public void AddRedialMenuItem(ObservableCollection<DynamicMenuItem> items, string number)
        {
            AddCallMenuItem(items, "Redial", "imgContextMenuCallExtension", number, CallDestinationType.Mobile);
        }

        /// <summary>
        /// A null or empty number adds no item. Otherwise choosing the item sends the stored
        /// OutgoingCallEventArgs to MakeCall.
        /// </summary>
        void AddCallMenuItem(ObservableCollection<DynamicMenuItem> items, string resText, string resImg, string number, CallDestinationType destType)
        {
            if (!string.IsNullOrEmpty(number))
            {
                items.Add(new DynamicMenuItem
                {
                    Text = _resourceLoader.GetString(resText),
                    Icon = _resourceLoader.GetImage(resImg),
                    Command = new DelegateCommand(MakeCall),
                    CommandParameter = new OutgoingCallEventArgs(number, destType)
                });
            }
        }

        /// <summary>
        /// The CopyNumberToClipboard resource is used as a format template, with the copied text as
        /// its first argument.
        /// </summary>
        public void AddCopyToClipboardMenuItem(ObservableCollection<DynamicMenuItem> items, string text)
        {
            items.Add(new DynamicMenuItem
                {
                    Text = string.Format(_resourceLoader.GetString("CopyNumberToClipboard"), text),
                    Icon = _resourceLoader.GetImage("imgContextMenuEditContact"),
                    Command = new DelegateCommand(delegate(object x) { ClipboardHelper.SetText(text); })
                });
        }

        public void AddChatBlockMenuItem(ObservableCollection<DynamicMenuItem> items, UserPresenceInfo clickedRecord)
        {
            //these chat groups are not blockable or unblockable by their extension numbers
            if (!string.IsNullOrEmpty(clickedRecord.BridgeNumber))
                return;

            // The current block state decides whether the item offers Block or Unblock.
            IChatBlock chatBlocksPlugin = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatBlock;

            string resourceKey;
            ICommand command;
            if (chatBlocksPlugin.IsExtensionBlockedForChat(clickedRecord.ExtensionNumber, clickedRecord.BridgeNumber))
            {
                resourceKey = "UnblockChat";
                // The delegate captures clickedRecord, so it acts on the extension that was
                // clicked when the menu was built.
                command = new DelegateCommand(delegate(object x) { chatBlocksPlugin.Unblock(clickedRecord.ExtensionNumber); });
            }
            else
            {
                resourceKey = "BlockChat";
                command = new DelegateCommand(delegate(object x) { chatBlocksPlugin.Block(clickedRecord.ExtensionNumber); });
            }

            // The caption reads the resource text, then the display extension path and the display
            // name, for example "Block chat 101 - Name".
            var item =
                new DynamicMenuItem
                    {
                        CommandDescription = _resourceLoader.GetString(resourceKey),
                        Text = (string.Format("{0} {1}", _resourceLoader.GetString(resourceKey), string.Format("{0} - {1}", clickedRecord.DisplayExtensionPath, clickedRecord.DisplayName))),
                        Icon = _resourceLoader.GetImage("imgContextMenuChat"),
                        Command = command
                    };
            items.Add(item);
        }

        /// <summary>
        /// The parameter must be an OutgoingCallEventArgs, or the cast throws.
        /// </summary>
        public void MakeCall(object callEventArgs)
        {
            _biz.OnOutgoingCallChanged((OutgoingCallEventArgs)callEventArgs);
        }

        /// <summary>
        /// Expects a single extension string and starts a private conference with just that member.
        /// </summary>
        public void StartConference(object number)
        {
            var members = new List<string> { (string)number };
            _biz.OnStartPrivateConference(new PrivateConferenceMembersEventArgs(members));
        }
        
        /// <summary>
        /// The parameter must be a ChatParticipantEventArgs; the request is passed to IBiz
        /// unchanged.
        /// </summary>
        public void StartChat(object chatEventArgs)
        {
            _biz.OnStartChat((ChatParticipantEventArgs)chatEventArgs);
        }
        
        readonly IBiz _biz;
        readonly IResourceLoader _resourceLoader;
    }
}
