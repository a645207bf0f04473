/*
 * Reports the outcome of a request as a protobuf-net contract. Success is required, and the
 * optional ErrorCode, ErrorType, Message, Parameter, ExceptionType and ExceptionMessage fields add
 * detail. Tags 4 to 7 declare their backing field next to their property; the tag numbers, not the
 * declaration order, fix the wire layout. ToString gives a one-line log form.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ResponseAcknowledge")]
  public class ResponseAcknowledge : global::ProtoBuf.IExtensible
  {
    private bool? _Success;
    private int? _ErrorCode;
    private string _Message;

    [ProtoMember(1, IsRequired=true, Name=@"Success", DataFormat = DataFormat.Default)]
    public bool? Success
    {
        get { return this._Success; }
        set { this._Success = value; }
    }

    [ProtoMember(2, IsRequired=false, Name=@"ErrorCode", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public int? ErrorCode
    {
        get { return this._ErrorCode; }
        set { this._ErrorCode = value; }
    }

    [ProtoMember(3, IsRequired=false, Name=@"Message", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Message
    {
        get { return this._Message; }
        set { this._Message = value; }
    }


    private string _ExceptionType;
    [ProtoMember(4, IsRequired = false, Name = "ExceptionType", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string ExceptionType
    {
        get { return this._ExceptionType; }
        set { this._ExceptionType = value; }
    }

    private string _ExceptionMessage;
    [ProtoMember(5, IsRequired = false, Name = "ExceptionMessage", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string ExceptionMessage
    {
        get { return this._ExceptionMessage; }
        set { this._ExceptionMessage = value; }
    }

    private ErrorCodes? _ErrorType;
    [ProtoMember(6, IsRequired = false, Name = "ErrorType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public ErrorCodes? ErrorType
    {
        get { return this._ErrorType; }
        set { this._ErrorType = value; }
    }

    private string _Parameter;
    [ProtoMember(7, IsRequired = false, Name = "Parameter", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Parameter
    {
        get { return this._Parameter; }
        set { this._Parameter = value; }
    }


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// A missing ErrorType or ErrorCode prints as the word "null", while a missing Success,
    /// Parameter or Message concatenates as empty text. For example, Success true with nothing else
    /// set gives "ACK: Success=True, ErrorType=null, ErrorCode=null, Parameter=, Message=". The
    /// exception fields are not printed.
    /// </summary>
    public override string ToString()
    {
        return "ACK: Success=" + Success + ", ErrorType=" + (ErrorType.HasValue ? ErrorType.Value.ToString() : "null") + ", ErrorCode=" +
            (ErrorCode.HasValue ? ErrorCode.Value.ToString() : "null") + ", Parameter=" + Parameter + ", Message=" + Message;
    }
  }
}
