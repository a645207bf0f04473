/*
 * Describes progress on a chat file transfer as a protobuf-net contract. Id is the only field
 * marked required, and Party, File and IdConversation are optional and stay null when absent.
 * Fields outside this contract are kept through the extension object.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	[ProtoContract(Name="NotificationChatFileProgress")]
	public class NotificationChatFileProgress : IExtensible
	{
		private int? _Id;

		/// <summary>
		/// Peers match fields by tag number (1 to 4), not by property name, so changing a number
		/// breaks exchange with code that uses the old one.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.TwosComplement)]
		public int? Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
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

		private ChatFile _File;

		[ProtoMember(3, IsRequired=false, Name="File", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ChatFile File
		{
			get
			{
				return this._File;
			}
			set
			{
				this._File = value;
			}
		}

		private int? _IdConversation;

		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id takes ten bytes where zigzag
		/// would take few.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="IdConversation", DataFormat=DataFormat.TwosComplement), DefaultValue(null)]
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
