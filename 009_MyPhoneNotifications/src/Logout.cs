/*
 * An empty protobuf message that carries no fields of its own; only the extension store for
 * unknown fields.
 */
using ProtoBuf;

namespace MyPhone.Notifications {
	[ProtoContract(Name=@"Logout")]
	public class Logout : IExtensible {
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
