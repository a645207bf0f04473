/*
 * Describes a file attached to a chat message as a protobuf-net contract. Its six optional fields
 * each sit in a nullable or reference backing field, so an unset value stays null and is left off
 * the wire. ChatMessage carries one of these in its File field. Unknown fields from a peer with a
 * newer schema are kept in the extension object, so decoding and re-encoding preserves them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ChatFile")]
  public class ChatFile : global::ProtoBuf.IExtensible
  {
    private string _FileName;
    private string _FileLink;
    private ChatFileState? _FileState;
    private float? _Progress;
    private bool? _HasPreview;
    private ulong? _FileSize;
    
    [ProtoMember(1, IsRequired=false, Name=@"FileName", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string FileName
    {
      get { return this._FileName; }
      set { this._FileName = value; }
    }
    
    [ProtoMember(2, IsRequired=false, Name=@"FileLink", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string FileLink
    {
      get { return this._FileLink; }
      set { this._FileLink = value; }
    }
    
    [ProtoMember(3, IsRequired=false, Name=@"FileState", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public ChatFileState? FileState
    {
      get { return this._FileState; }
      set { this._FileState = value; }
    }
    
    /// <summary>
    /// Encoded as a 32-bit fixed-width float rather than a varint; tag 4 and this format must match
    /// the peer's schema or the value is misread.
    /// </summary>
    [ProtoMember(4, IsRequired=false, Name=@"Progress", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(null)]
    public float? Progress
    {
      get { return this._Progress; }
      set { this._Progress = value; }
    }
    
    [ProtoMember(5, IsRequired=false, Name=@"HasPreview", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public bool? HasPreview
    {
      get { return this._HasPreview; }
      set { this._HasPreview = value; }
    }
    
    /// <summary>
    /// TwosComplement encodes the size as a plain varint. The tag numbers in this class define the
    /// wire layout, so renumbering a field breaks existing messages.
    /// </summary>
    [ProtoMember(6, IsRequired=false, Name=@"FileSize", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public ulong? FileSize
    {
      get { return this._FileSize; }
      set { this._FileSize = value; }
    }

    /// <summary>
    /// protobuf-net creates this lazily only when createIfMissing is true; it stays null for
    /// messages with no unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
