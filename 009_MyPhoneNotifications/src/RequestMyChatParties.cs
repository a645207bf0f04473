/*
 * Protobuf-net request for a window of chat conversations: From and Count bound the window, while
 * two flags and a search string narrow or enrich it. All five fields are optional with null
 * defaults.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestMyChatParties")]
    public class RequestMyChatParties : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _From;
      private int? _Count;
      private bool? _FillParticipants;
      private bool? _IsArchived;
      private string _SearchString;
      private IExtension extensionObject;

      /// <summary>
      /// Written as a varint only when set. For example, From=20 and Count=10 with nothing else set
      /// sends tags 1 and 2 only.
      /// </summary>
      [ProtoMember(1, IsRequired=false, Name=@"From", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? From
      {
        get { return _From; }
        set { _From = value; }
      }

      [ProtoMember(2, IsRequired=false, Name=@"Count", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? Count
      {
        get { return _Count; }
        set { _Count = value; }
      }

      [ProtoMember(3, IsRequired=false, Name=@"FillParticipants", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? FillParticipants
      {
        get { return _FillParticipants; }
        set { _FillParticipants = value; }
      }

      [ProtoMember(4, IsRequired=false, Name=@"IsArchived", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? IsArchived
      {
        get { return _IsArchived; }
        set { _IsArchived = value; }
      }

      /// <summary>
      /// A null string is omitted, while an empty string is a set value and is still written as a
      /// zero-length field.
      /// </summary>
      [ProtoMember(5, IsRequired=false, Name=@"SearchString", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string SearchString
      {
        get { return _SearchString; }
        set { _SearchString = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
