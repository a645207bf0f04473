/*
 * Requests a user's messages as a protobuf-net contract. OnlyNew is the only field marked
 * required. FromNumber, FromBridgeNumber and StartingFrom are optional tags 2 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	[ProtoContract(Name="RequestGetMyMessages")]
	public class RequestGetMyMessages : IExtensible
	{
		private bool? _OnlyNew;

		[ProtoMember(1, IsRequired=true, Name="OnlyNew", DataFormat=DataFormat.Default)]
		public bool? OnlyNew
		{
			get
			{
				return this._OnlyNew;
			}
			set
			{
				this._OnlyNew = value;
			}
		}

		private string _FromNumber;

		[ProtoMember(2, IsRequired=false, Name="FromNumber", DataFormat=DataFormat.Default), DefaultValue(null)]
		public string FromNumber
		{
			get
			{
				return this._FromNumber;
			}
			set
			{
				this._FromNumber = value;
			}
		}

		private string _FromBridgeNumber;

		[ProtoMember(3, IsRequired=false, Name="FromBridgeNumber", DataFormat=DataFormat.Default), DefaultValue(null)]
		public string FromBridgeNumber
		{
			get
			{
				return this._FromBridgeNumber;
			}
			set
			{
				this._FromBridgeNumber = value;
			}
		}

		/// <summary>
		/// StartingFrom is a non-nullable DateTime, so a request that never sets it holds
		/// DateTime.MinValue, not null.
		/// </summary>
		private DateTime _StartingFrom;

		[ProtoMember(4, IsRequired=false, Name="StartingFrom", DataFormat=DataFormat.Default), DefaultValue(null)]
		public DateTime StartingFrom
		{
			get
			{
				return this._StartingFrom;
			}
			set
			{
				this._StartingFrom = value;
			}
		}

		/// <summary>
		/// Returns the store for fields not in this contract. When createIfMissing is true, the
		/// store is created in extensionObject on first use, so unknown tags survive a read
		/// followed by a write.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}
