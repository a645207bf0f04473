/*
 * Holds the details of one channel error: a message, the exception if there was one, and the
 * protobuf request involved, all fixed at construction and read-only afterwards.
 */
using System;
using ProtoBuf;

namespace MyPhoneClientChannelNet.Interfaces
{
	public class ChannelErrorArgs
	{
		string message;
		Exception exception;
		IExtensible request;

		public ChannelErrorArgs(string message, Exception exception, IExtensible request)
		{
			this.message = message;
			this.exception = exception;
			this.request = request;
		}


		/// <summary>
		/// Uses the exception's text, stack trace included, when there is one, and otherwise the
		/// plain message.
		/// </summary>
		public override string ToString()
		{
			if (exception != null) return exception.ToString();
			return message;
		}

		public string Message { get { return message; } }

		public Exception Exception { get { return exception; } }

		public IExtensible Request { get { return request; } }
	}
}
