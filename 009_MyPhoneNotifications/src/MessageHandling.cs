/*
 * Declares an async handler signature: a GenericMessage plus extra arguments in, a protobuf-net
 * message out.
 */
using System;
using System.Threading.Tasks;
using ProtoBuf;

namespace MyPhone.Notifications
{
    public delegate Task<IExtensible> MessageEventHandler(GenericMessage message, params Object[] args);
}
