/*
 * Protobuf-net request with two required fields, a connection number and a local flag, plus an
 * optional RejectAction under ActionIfRinging. Unknown fields are kept in the extension object.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestDropCall")]
    public class RequestDropCall : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _LocalConnectionId;
      private bool? _IsLocal;
      private RejectAction? _ActionIfRinging;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"LocalConnectionId", DataFormat=DataFormat.TwosComplement)]
      public int? LocalConnectionId
      {
        get { return _LocalConnectionId; }
        set { _LocalConnectionId = value; }
      }

      [ProtoMember(2, IsRequired=true, Name=@"IsLocal", DataFormat=DataFormat.Default)]
      public bool? IsLocal
      {
        get { return _IsLocal; }
        set { _IsLocal = value; }
      }

      /// <summary>
      /// The nullable enum is written as its underlying integer with TwosComplement and only when
      /// it has a value; leaving it null omits tag 3 entirely.
      /// </summary>
      [ProtoMember(3, IsRequired=false, Name=@"ActionIfRinging", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public RejectAction? ActionIfRinging
      {
        get { return _ActionIfRinging; }
        set { _ActionIfRinging = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
