/*
 * Builds WPF DataTemplateSelector subclasses in code. Each one creates a template with a single
 * TextBlock whose Text is bound to one property of the displayed item. Each selector casts the
 * item to one model type: user presence, recording, local extension, phone book contact,
 * voicemail, conference participant, active call, or a plain string. It checks that the chosen
 * property has text, then assembles the template with FrameworkElementFactory and seals it. When
 * the property is empty, most selectors return a bare template with no visual tree, so nothing
 * appears. When the item is of another type, most defer to the base selector. The selectors keep
 * no fields, but one reads the shared phone book contact list to decide what to show.
 */
#region

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ContentPresenter = System.Windows.Controls.ContentPresenter;

using _soldeLin.Model;
using _soldeLin.ViewModel;

#endregion

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Shows the presence item's ChatStatusToolTip. Unlike the name selectors below, it makes no
    /// emptiness check, so every UserPresenceInfo gets a bound TextBlock even when that text is
    /// empty.
    /// </summary>
    public class ExtensionChatStatusDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The template is created before the type test but is only filled in when the item is
            // a UserPresenceInfo. For other items it is dropped in favour of the base result.
            var template = new DataTemplate();
            var status = item as UserPresenceInfo;
            if (status != null)
            {
                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                // No Source is set, so the path resolves against the DataContext the template is
                // applied to, which WPF sets to the content item.
                var display = new Binding {Path = new PropertyPath("ChatStatusToolTip")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                // Sealing makes the template read-only, so its visual tree and bindings cannot be
                // changed after it is handed to WPF.
                template.Seal();
                return template;
            }
            // The base DataTemplateSelector returns null, which leaves WPF to fall back to its
            // default template lookup for items of other types or null.
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Binds the recording's DisplayName. Unlike most selectors here, an item that is not a
    /// RecordingInfo (including null) gets the bare template rather than the base result, so it
    /// renders with no visual tree.
    /// </summary>
    public class RecordingFileNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var recording = item as RecordingInfo;
            // DisplayName itself is not tested, so a recording with an empty display name still
            // gets the bound TextBlock.
            if (recording == null)
                return template;

            var textBlock = new FrameworkElementFactory(typeof (TextBlock));

            var display = new Binding {Path = new PropertyPath("DisplayName")};

            textBlock.SetBinding(TextBlock.TextProperty, display);

            template.VisualTree = textBlock;
            template.Seal();
            return template;
        }
    }

    /// <summary>
    /// Binds ExtensionNumber of an ILocalExtensionInfo, following the pattern the two chat
    /// selectors below share: empty value gives the bare template, another item type gives the base
    /// result.
    /// </summary>
    public class ChatExtensionNumberDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var participant = item as ILocalExtensionInfo;
            if (participant != null)
            {
                // This test runs only when WPF selects a template, so a number filled in later
                // does not replace the bare template until selection runs again.
                if (string.IsNullOrEmpty(participant.ExtensionNumber))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("ExtensionNumber")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Same shape as the chat extension selector, but it tests and binds the participant's
    /// FirstName.
    /// </summary>
    public class ChatFirstNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var participant = item as ILocalExtensionInfo;
            if (participant != null)
            {
                // Example: FirstName null or "" returns the template with no visual tree, so the
                // cell is blank instead of holding an empty TextBlock.
                if (string.IsNullOrEmpty(participant.FirstName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("FirstName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Same shape as the chat first-name selector, but it tests and binds LastName on the
    /// ILocalExtensionInfo.
    /// </summary>
    public class ChatLastNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var participant = item as ILocalExtensionInfo;
            if (participant != null)
            {
                if (string.IsNullOrEmpty(participant.LastName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("LastName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Presence-list counterpart of the chat first-name selector. It casts to UserPresenceInfo
    /// instead of ILocalExtensionInfo and binds FirstName only when it has text.
    /// </summary>
    public class FirstNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var status = item as UserPresenceInfo;
            if (status != null)
            {
                if (string.IsNullOrEmpty(status.FirstName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("FirstName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Presence-list LastName selector: empty LastName gives the bare template, and a non-presence
    /// item gives the base result.
    /// </summary>
    public class LastNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var status = item as UserPresenceInfo;
            if (status != null)
            {
                if (string.IsNullOrEmpty(status.LastName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("LastName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows the presence item's CombinedStatus text when it is non-empty. Other item types go to
    /// the base selector.
    /// </summary>
    public class CombinedStatusDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var status = item as UserPresenceInfo;
            if (status != null)
            {
                if (string.IsNullOrEmpty(status.CombinedStatus))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("CombinedStatus")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Works on the item itself as a string rather than on a model object. A null item, a
    /// non-string item and an empty string all give the bare template, and the base selector is not
    /// consulted.
    /// </summary>
    public class ProfileExtendedStatusDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var status = item as string;
            if (string.IsNullOrEmpty(status))
                return template;

            var textBlock = new FrameworkElementFactory(typeof (TextBlock));

            // The "." path binds to the DataContext itself, so the TextBlock shows the whole
            // string item.
            var display = new Binding {Path = new PropertyPath(".")};

            textBlock.SetBinding(TextBlock.TextProperty, display);

            template.VisualTree = textBlock;
            template.Seal();
            return template;
        }
    }

    /// <summary>
    /// Phone book contact LastName. An empty last name gives the bare template, and a non-contact
    /// item gives the base result.
    /// </summary>
    public class PhoneBookLastNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var contact = item as PhoneBookContact;
            if (contact != null)
            {
                if (string.IsNullOrEmpty(contact.LastName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("LastName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Picks which PhoneBookContact property to show in the first-name slot: FirstName normally, or
    /// CompanyName when the contact has neither a first nor a last name.
    /// </summary>
    public class PhoneBookFirstNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var contact = item as PhoneBookContact;
            if (contact != null)
            {
                // strPath stays empty in every case that should show nothing, and the check below
                // turns that into the bare template.
                var strPath = string.Empty;
                // Traces: first and last empty with a company set gives "CompanyName"; first and
                // last empty with no company gives ""; first set gives "FirstName"; first empty
                // with last set gives "", because once any name exists only FirstName is
                // considered.
                if (string.IsNullOrEmpty(contact.FirstName) && string.IsNullOrEmpty(contact.LastName))
                {
                    if (!string.IsNullOrEmpty(contact.CompanyName))
                        strPath = "CompanyName";
                }
                else
                    if (!string.IsNullOrEmpty(contact.FirstName))
                        strPath = "FirstName";

                if (string.IsNullOrEmpty(strPath))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                // Both possible paths are relative to the contact as DataContext, so the same
                // binding form serves either choice.
                var display = new Binding {Path = new PropertyPath(strPath)};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Binds the contact's Number when it has text. An empty number gives the bare template, and
    /// other item types go to the base selector.
    /// </summary>
    public class PhoneBookNumberDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var contact = item as PhoneBookContact;
            if (contact != null)
            {
                if (string.IsNullOrEmpty(contact.Number))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Number")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Voicemail CallerName selector: empty name gives the bare template, and a non-voicemail item
    /// gives the base result.
    /// </summary>
    public class VoiceCallerNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var voice = item as VoicemailInfo;
            if (voice != null)
            {
                if (string.IsNullOrEmpty(voice.CallerName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("CallerName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Voicemail CallerID selector, with the same empty and wrong-type handling as the caller name
    /// selector.
    /// </summary>
    public class VoiceCallerIDDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var voice = item as VoicemailInfo;
            if (voice != null)
            {
                if (string.IsNullOrEmpty(voice.CallerID))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("CallerID")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// The emptiness test is applied to the text from ReceivedAt.ToString(), not to the property
    /// itself. The template is bare only when that text is empty, and the binding then targets the
    /// ReceivedAt property directly.
    /// </summary>
    public class VoiceReceivedAtDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var voice = item as VoicemailInfo;
            if (voice != null)
            {
                if (string.IsNullOrEmpty(voice.ReceivedAt.ToString()))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("ReceivedAt")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Binds DurationTimeSpan with no emptiness check, so every VoicemailInfo gets the TextBlock.
    /// The binding's conversion of that value to text decides what is shown.
    /// </summary>
    public class VoiceDurationDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var item1 = item as VoicemailInfo;
            if (item1 != null)
            {
                var textBlock = new FrameworkElementFactory(typeof(TextBlock));

                var display = new Binding { Path = new PropertyPath("DurationTimeSpan") };

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }

            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Resolves a conference participant against the shared phone book. A matching contact with no
    /// first or last name shows its company. Otherwise the participant's own FirstName is shown. If
    /// there is no match, or the match has no name and no company, the base result is returned.
    /// </summary>
    public class ConfPartFirstNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                // Scans PhoneBookContactVM.Instance.PhoneBookContacts on every selection. A match
                // needs both the same ID and the same PhoneBookContactType, so equal IDs from
                // different contact types stay apart. The list must be non-null here.
                var phoneContact =
                    PhoneBookContactVM.Instance.PhoneBookContacts.FirstOrDefault(
                        x => (x.ID == confInfo.ID) && (x.PhoneBookContactType == confInfo.PhoneBookContactType));
                if (phoneContact != null)
                {
                    // The name test reads the phone book contact, while the FirstName tested and
                    // shown in the else branch comes from the participant.
                    if (string.IsNullOrEmpty(phoneContact.FirstName) && string.IsNullOrEmpty(phoneContact.LastName))
                    {
                        if (!string.IsNullOrEmpty(phoneContact.CompanyName))
                        {
                            var company = new FrameworkElementFactory(typeof (TextBlock));

                            // Source is set to the contact because the DataContext is the
                            // participant. Without it, CompanyName would be looked up on the
                            // ConferenceParticipantInfo.
                            var cdisplay = new Binding {Path = new PropertyPath("CompanyName"), Source = phoneContact};

                            company.SetBinding(TextBlock.TextProperty, cdisplay);

                            template.VisualTree = company;
                            template.Seal();
                            return template;
                        }
                    }
                    else
                    {
                        // Example: the contact has a last name but the participant's FirstName is
                        // empty, so the bare template is returned rather than the base result.
                        if (string.IsNullOrEmpty(confInfo.FirstName))
                            return template;

                        var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                        var display = new Binding {Path = new PropertyPath("FirstName")};

                        textBlock.SetBinding(TextBlock.TextProperty, display);

                        template.VisualTree = textBlock;
                        template.Seal();
                        return template;
                    }
                }
            }
            // Reached for non-participant items, participants with no matching contact, and
            // matched contacts lacking both names and a company.
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Participant ExtensionNumber selector: empty value gives the bare template, and other item
    /// types go to the base selector.
    /// </summary>
    public class ConfPartExtensionNumberDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                if (string.IsNullOrEmpty(confInfo.ExtensionNumber))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("ExtensionNumber")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Participant LastName, read from the participant itself rather than from any phone book
    /// contact.
    /// </summary>
    public class ConfPartLastNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                if (string.IsNullOrEmpty(confInfo.LastName))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("LastName")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Binds the participant's ID with no check, so every ConferenceParticipantInfo shows the text
    /// form of its ID.
    /// </summary>
    public class ConfPartIDTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("ID")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Binds the participant's Number when it has text. An empty number gives the bare template.
    /// </summary>
    public class ConfPartNumberDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                if (string.IsNullOrEmpty(confInfo.Number))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Number")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Tests and binds ParticipantNumber, a different property from the Number used by the selector
    /// above.
    /// </summary>
    public class ConfPartNumberToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                if (string.IsNullOrEmpty(confInfo.ParticipantNumber))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("ParticipantNumber")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Participant Email selector: empty address gives the bare template, and a non-participant
    /// item gives the base result.
    /// </summary>
    public class ConfPartEmailDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var confInfo = item as ConferenceParticipantInfo;
            if (confInfo != null)
            {
                if (string.IsNullOrEmpty(confInfo.Email))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Email")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }


    /// <summary>
    /// Shows an ActiveCallInfo's State when it has text. Non-call items go to the base selector.
    /// </summary>
    public class ActiveCallStateToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var call = item as ActiveCallInfo;
            if (call != null)
            {
                if (string.IsNullOrEmpty(call.State))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("State")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows the active call's Caller. An empty caller gives the bare template.
    /// </summary>
    public class ActiveCallerToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var call = item as ActiveCallInfo;
            if (call != null)
            {
                if (string.IsNullOrEmpty(call.Caller))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Caller")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Shows the active call's Callee, with the same empty and wrong-type handling as the caller
    /// selector.
    /// </summary>
    public class ActiveCalleeToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var call = item as ActiveCallInfo;
            if (call != null)
            {
                if (string.IsNullOrEmpty(call.Callee))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Callee")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }

    /// <summary>
    /// Duration is tested as a string with IsNullOrEmpty, so a call whose duration text is empty
    /// gets the bare template.
    /// </summary>
    public class ActiveCallDurationToolTipDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var template = new DataTemplate();
            var call = item as ActiveCallInfo;
            if (call != null)
            {
                if (string.IsNullOrEmpty(call.Duration))
                    return template;

                var textBlock = new FrameworkElementFactory(typeof (TextBlock));

                var display = new Binding {Path = new PropertyPath("Duration")};

                textBlock.SetBinding(TextBlock.TextProperty, display);

                template.VisualTree = textBlock;
                template.Seal();
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
