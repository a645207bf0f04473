/*
 * Requests sending a text Message into the conversation given by IdConversation, which is the only
 * field marked required. Unknown fields are kept through the extension object.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	[ProtoContract(Name="RequestSendChatMessageToConversation")]
	public class RequestSendChatMessageToConversation : IExtensible
	{
		private int? _IdConversation;

		[ProtoMember(1, IsRequired=true, Name="IdConversation", DataFormat=DataFormat.TwosComplement)]
		public int? IdConversation
		{
			get
			{
				return this._IdConversation;
			}
			set
			{
				this._IdConversation = value;
			}
		}

		private string _Message;

		[ProtoMember(2, IsRequired=false, Name="Message", DataFormat=DataFormat.Default), DefaultValue(null)]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				this._Message = value;
			}
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// extensionObject is allocated only when createIfMissing is true, so messages with no
			// unknown fields carry no extra storage.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}
