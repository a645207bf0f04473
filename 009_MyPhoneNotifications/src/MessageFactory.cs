/*
 * Turns protocol messages into bytes and back. Each message is wrapped in a GenericMessage
 * envelope by the processor set at construction or through SetProcessor. DeserializeAndCall looks
 * up a callback by the envelope's MessageId and returns its reply. If no callback is registered,
 * or the callback throws, it returns a shared fixed reply instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using ProtoBuf;

namespace MyPhone.Notifications {
	/// <summary>
	/// Provides (de)serialization of all protocol specific messages
	/// </summary>
	public class MessageFactory {
		private BaseMessageProcessor _processor;

		/// <summary>
		/// Runs once before first use and prepares a serializer for every IExtensible type in
		/// GenericMessage's assembly, so the cost is paid up front instead of on the first message.
		/// </summary>
		static MessageFactory() {
			
			var messageTypes = typeof(GenericMessage).Assembly.DefinedTypes.Where(x => typeof (IExtensible).IsAssignableFrom(x));
			foreach( var t in messageTypes ) {
				Serializer.NonGeneric.PrepareSerializer(t);
			}

		}

		/// <summary>
		/// How to log messages flowing through this class.
		/// </summary>
		public Action<string> LogFnc { get; set; } = x => { };

		public MessageFactory(BaseMessageProcessor processor) {
			_processor = processor;
		}

		public void SetProcessor(BaseMessageProcessor processor) {
			_processor = processor;
		}

		/// <summary>
		/// A null message gives null bytes rather than an empty envelope.
		/// </summary>
		public byte[] Serialize(IExtensible message) {
			if( message == null ) {
				return null;
			}
			using( var ms = new MemoryStream() ) {
				SerializeToStream(message, ms);
				return ms.ToArray();
			}
		}

		public void SerializeToStream(IExtensible message, Stream stream) {
			// Depends on _processor being set. The message is wrapped in the envelope before
			// writing, so the bytes always describe a GenericMessage.
			var genericMessage = _processor.ToGenericMessage(message);
			Serializer.Serialize(stream, genericMessage);
		}

		public IExtensible Deserialize(byte[] data, int size) {
			// Reads only the first size bytes of data, so a larger reused buffer works.
			using(var ms = new MemoryStream(data, 0, size)){
				return Deserialize(ms);
			}
		}

        public IExtensible Deserialize(Stream data) {
            if (data == null) {
                return null;
            }
            GenericMessage genericMessage = Serializer.Deserialize<GenericMessage>(data);
            return _processor.FromGenericMessage(genericMessage);
        }

        /// <summary>
        /// The same static instance is returned every time no callback matches, so changing it
        /// would change every later reply of that kind.
        /// </summary>
        private static readonly IExtensible _wrongMessage = new ResponseAcknowledge {
			Success = false,
			Message = "There is no such request (old server?)",
			ErrorCode = 1,
		};

        private static readonly IExtensible _serverError = new LoginInfo {
            IsAuthenticated = false,
            ValidationMessage = "Server Internal Error"
        };

		/// <summary>
		/// Deserializes data and calls the registered callback with the provided arguments.
		/// </summary>
		/// <param name="args">Callback arguments</param>
		public async Task<IExtensible> DeserializeAndCall(Stream data, params object[] args) {
			if( data == null ) {
				return null;
			}
			var genericMessage = Serializer.Deserialize<GenericMessage>(data);
			if (_processor.Callbacks.TryGetValue(genericMessage.MessageId.Value, out var cb)) {
				try {
					return await cb(genericMessage, args);
				} catch (Exception e) {
					LogFnc($"DeserializeAndCall exception: {e.ToString()}");
					return _serverError;
				}
			}
			return _wrongMessage;
		}
	}
}
