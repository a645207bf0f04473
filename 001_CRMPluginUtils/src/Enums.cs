namespace CRMPluginUtils
{
    public enum CallTypes
    {
        Inbound,
        Outbound
    }

    public enum CallStates
    {
        NotAnswered,
        Answered
    }

    /// <summary>
    /// What a CRM record found for a number is; a new one is a Lead or a Contact.
    /// </summary>
    public enum ContactTypes
    {
        Contact,
        Lead
    }

    /// <summary>
    /// When the contact details window opens for an inbound call.
    /// </summary>
    public enum ContactDetailsOpenModes
    {
        DontShow,
        OnRing,
        OnAnswer
    }
}
