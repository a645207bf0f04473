/*
 * Requests sending a chat file as a protobuf-net contract. Name is the only field marked required,
 * and Party and IdConversation are optional tags 2 and 3 that stay null when absent.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	[ProtoContract(Name="RequestSendChatFile")]
	public class RequestSendChatFile : IExtensible
	{
		private string _Name;

		[ProtoMember(1, IsRequired=true, Name="Name", DataFormat=DataFormat.Default)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		private string _Party;

		[ProtoMember(2, IsRequired=false, Name="Party", DataFormat=DataFormat.Default), DefaultValue(null)]
		public string Party
		{
			get
			{
				return this._Party;
			}
			set
			{
				this._Party = value;
			}
		}

		private int? _IdConversation;

		/// <summary>
		/// Encoded as a two's-complement varint, the same as the IdConversation fields in the other
		/// chat contracts, so an id moves between these messages unchanged.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="IdConversation", DataFormat=DataFormat.TwosComplement), DefaultValue(null)]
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

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}
