/*
 * Maps protobuf messages to and from a GenericMessage envelope using lookup tables that subclasses
 * fill in. ToGenericMessage picks a converter by the message's runtime type, FromGenericMessage by
 * the envelope's MessageId, and Callbacks exposes the handlers keyed by id.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MyPhone.Notifications
{
    public abstract class BaseMessageProcessor
    {
        protected Dictionary<int, MessageEventHandler> callbacks = new Dictionary<int, MessageEventHandler>();

        protected Dictionary<Type, Func<IExtensible, GenericMessage>> serializers = new Dictionary<Type, Func<IExtensible, GenericMessage>>();

        protected Dictionary<int, Func<GenericMessage, IExtensible>> intToMessages = new Dictionary<int, Func<GenericMessage, IExtensible>>();


        public GenericMessage ToGenericMessage(IExtensible message)
        {
            // The lookup uses the exact runtime type, so a subclass of a registered type finds no
            // converter.
            Type messageType = message.GetType();
            Func<IExtensible, GenericMessage> caller;
            if (serializers.TryGetValue(messageType, out caller))
            {
                return caller(message);
            }

            // An unregistered type gets an empty envelope instead of an exception.
            return new GenericMessage();
        }

        public IExtensible FromGenericMessage(GenericMessage message)
        {
            Func<GenericMessage, IExtensible> caller;
            if (intToMessages.TryGetValue(message.MessageId.Value, out caller))
            {
                return caller(message);
            }
            // An unknown id hands back the envelope itself, since GenericMessage is itself an
            // IExtensible.
            return message;
        }

        public Dictionary<int, MessageEventHandler> Callbacks
        {
            get
            {
                return callbacks;
            }
        }
    }
}
