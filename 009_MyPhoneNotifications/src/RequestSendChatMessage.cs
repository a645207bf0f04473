/*
 * Requests sending one chat message to a list of ChatRecipient entries. Message and SipFrom are
 * optional strings, and unknown fields are kept through the extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	[ProtoContract(Name="RequestSendChatMessage")]
	public class RequestSendChatMessage : IExtensible
	{
		private string _Message;

		[ProtoMember(1, IsRequired=false, Name="Message", DataFormat=DataFormat.Default), DefaultValue(null)]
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

		/// <summary>
		/// Recipients is readonly and created up front, so it is never null. It has no setter, so
		/// protobuf-net adds each decoded recipient to this list, and an empty list writes no tag 2
		/// entries.
		/// </summary>
		private readonly List<ChatRecipient> _Recipients = new List<ChatRecipient>();

		[ProtoMember(2, Name="Recipients", DataFormat=DataFormat.Default)]
		public List<ChatRecipient> Recipients
		{
			get
			{
				return this._Recipients;
			}
		}

		private string _SipFrom;

		[ProtoMember(3, IsRequired=false, Name="SipFrom", DataFormat=DataFormat.Default), DefaultValue(null)]
		public string SipFrom
		{
			get
			{
				return this._SipFrom;
			}
			set
			{
				this._SipFrom = value;
			}
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}
