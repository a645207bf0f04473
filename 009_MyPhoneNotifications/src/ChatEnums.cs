/*
 * Defines two enumerations serialized with protobuf-net: the kinds of chat recipient, and the
 * reasons an external chat is closed. Each member's ProtoEnum attribute fixes both its wire name
 * and its numeric value, so the serialized form depends on those attributes rather than on member
 * order.
 */
namespace MyPhone.Notifications
{
    using ProtoBuf;

    [ProtoContract(Name="ChatRecipientType")]
    public enum ChatRecipientType
    {
        [ProtoEnum(Name="CRT_Local", Value=0)]
        CRT_Local = 0,
        [ProtoEnum(Name="CRT_brivoliaBridge", Value=1)]
        CRT_brivoliaBridge = 1,
        [ProtoEnum(Name="CRT_Anonymous", Value=2)]
        CRT_Anonymous = 2,
        [ProtoEnum(Name="CRT_External", Value=3)]
        CRT_External = 3,
        /// <summary>
        /// No member takes value 4, and System keeps value 5, so changing this number would change
        /// what is written to and read from the wire.
        /// </summary>
        [ProtoEnum(Name="CRT_System", Value=5)]
        CRT_System = 5
    }

    [ProtoContract(Name="ExternalChatCloseReason")]
    public enum ExternalChatCloseReason
    {
        [ProtoEnum(Name="ECCR_LogoutByAnonymous", Value=0)]
        ECCR_LogoutByAnonymous = 0,
        [ProtoEnum(Name="ECCR_LogoutByExtension", Value=1)]
        ECCR_LogoutByExtension = 1,
        [ProtoEnum(Name="ECCR_BlockedByExtension", Value=2)]
        ECCR_BlockedByExtension = 2,
        [ProtoEnum(Name="ECCR_IsHandled", Value=3)]
        ECCR_IsHandled = 3,
        [ProtoEnum(Name="ECCR_NoAgentsAvailable", Value=4)]
        ECCR_NoAgentsAvailable = 4,
        [ProtoEnum(Name="ECCR_NotAvailable", Value=5)]
        ECCR_NotAvailable = 5,
        [ProtoEnum(Name="ECCR_AutoClose", Value=6)]
        ECCR_AutoClose = 6
    }
}
