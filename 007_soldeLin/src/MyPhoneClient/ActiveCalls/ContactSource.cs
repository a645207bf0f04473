/*
 * Produces the caller label for a call by going through App.Channel. For an external line, the
 * number first gets the prefix of the remote group whose bridge number equals dn, and then it is
 * looked up with defaultName as the fallback. A special menu returns a localized label instead of
 * a plain lookup.
 */
using System.Linq;
using System.Windows;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.ActiveCalls
{
    class ContactSource : IContactSource
    {
        public string FindContact(string num, string defaultName, DnType dnType, string dn)
        {
            if (dnType == DnType.ExternalLine)
            {
                // With no matching group, FirstOrDefault gives null and num stays unchanged; with
                // prefix "9" and num "123" the lookup uses "9123".
                var group = App.Channel.RemoteGroups.FirstOrDefault(x => x.BridgeNumber == dn);
                if (group != null)
                {
                    num = group.Prefix + num;
                }
            }
            else if (dnType == DnType.SpecialMenu)
            {
                string callerLabel;
                if (dn != num)
                {
                    try
                    {
                        // TryFindResource returns null for a missing key, so ToString throws and
                        // the catch supplies the English fallback.
                        callerLabel = Application.Current.TryFindResource("VoiceMail").ToString() + " - ";
                    }
                    catch
                    {
                        callerLabel = "[Voice Mail] - ";
                    }
                    callerLabel += " - ";

                    // Passing num as its own default shows the raw number when no contact name is
                    // found.
                    callerLabel += App.Channel.LookupContactName(num, num);
                }
                else
                {
                    try
                    {
                        // The resource key comes from the enum name, for example
                        // "DNType_SpecialMenu".
                        callerLabel = Application.Current.TryFindResource("DNType_" + dnType.ToString()).ToString();
                    }
                    catch
                    {
                        callerLabel = "Special Menu";
                    }
                }

                return callerLabel;
            }

            return App.Channel.LookupContactName(num, defaultName);
        }
    }
}
