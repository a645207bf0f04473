using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// One forwarding profile of a presence entry (its current or its override profile), filled
    /// from the group member the server sends.
    /// </summary>
    public class PresenseForwardingProfile : IForwardingProfile
    {
        private readonly UserPresenceInfo _owner;

        public PresenseForwardingProfile(UserPresenceInfo owner)
        {
            _owner = owner;
        }

        public string Name { get; set; }
        public string InternalName { get; set; }
        public string AttachedData { get; set; }
        public string Status { get; set; }
        public ForwardDestinationType? AwayType { get; set; }
        public string AwayNumber { get; set; }

        /// <summary>
        /// Only the forward part of the status, with a space after the arrow, for searching; empty
        /// when the profile does not forward.
        /// </summary>
        public string CombinedStatusForSearch
        {
            get
            {
                if (!string.IsNullOrEmpty(InternalName) && AwayType != null &&
                    (InternalName.Equals("Away") || InternalName.Equals("Out of office") || InternalName.Equals("Custom 2")))
                    return "-> " + Converters.ForwardRuleConverter.Convert(AwayType, AwayNumber, _owner.BridgeNumber, _owner.ExtensionNumber, _owner.MobileNumber);
                return string.Empty;
            }
        }
    }
}
