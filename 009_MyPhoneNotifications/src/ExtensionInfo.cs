/*
 * Describes one numbered entry, typed by DnType, together with the ActionType that applies to it,
 * as a protobuf-net contract; ResponseGetExtensions returns a list of these. Action and Id are
 * marked required, while the contact fields are optional and stay null when absent. ToString gives
 * a log form that depends on Type, and GetDisplayName chooses the text to show for the entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name = @"ExtensionInfo")]
  public class ExtensionInfo : global::ProtoBuf.IExtensible
  {
    private ActionType? _Action;
    private int? _Id;
    private DnType? _Type;
    private string _Number;
    private string _FirstName;
    private string _LastName;
    private string _MobileNumber;
    private string _EmailAddress;
    private string _Other;
    private string _ContactImage;
    private bool? _HideInPhoneBook;

    [ProtoMember(1, IsRequired = true, Name = "Action", DataFormat = DataFormat.TwosComplement)]
    public ActionType? Action
    {
        get { return this._Action; }
        set { this._Action = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = "Id", DataFormat = DataFormat.TwosComplement)]
    public int? Id
    {
        get { return this._Id; }
        set { this._Id = value; }
    }


    [ProtoMember(3, IsRequired = false, Name = "Type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public DnType? Type
    {
        get { return this._Type; }
        set { this._Type = value; }
    }

    [ProtoMember(4, IsRequired = false, Name = "Number", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Number
    {
        get { return this._Number; }
        set { this._Number = value; }
    }

    [ProtoMember(5, IsRequired = false, Name = "FirstName", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string FirstName
    {
      get { return this._FirstName; }
      set { this._FirstName = value; }
    }

    [ProtoMember(6, IsRequired = false, Name = "LastName", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string LastName
    {
      get { return this._LastName; }
      set { this._LastName = value; }
    }

    [ProtoMember(7, IsRequired = false, Name = "MobileNumber", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string MobileNumber
    {
      get { return this._MobileNumber; }
      set { this._MobileNumber = value; }
    }


    [ProtoMember(8, IsRequired = false, Name = "EmailAddress", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string EmailAddress
    {
      get { return this._EmailAddress; }
      set { this._EmailAddress = value; }
    }

    [ProtoMember(9, IsRequired = false, Name = "Other", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Other
    {
      get { return this._Other; }
      set { this._Other = value; }
    }
    [ProtoMember(10, IsRequired=false, Name=@"ContactImage", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string ContactImage
    {
      get { return this._ContactImage; }
      set { this._ContactImage = value; }
    }

    [ProtoMember(11, IsRequired = false, Name = "HideInPhoneBook", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public bool? HideInPhoneBook
    {
        get { return this._HideInPhoneBook; }
        set { this._HideInPhoneBook = value; }
    }


    /// <summary>
    /// Holds the unknown fields that protobuf-net keeps so they survive re-encoding; it is created
    /// only when requested with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Starts from Number, which must be non-null because ToString is called on it. Extensions
        /// append the last name and then the first name ("101 Last First"). Queues, IVRs and ring
        /// groups get a type prefix plus the last name ("Queue - 100 Sales"). Every other type,
        /// including a null Type, gets only the prefix.
        /// </summary>
        public override string ToString()
        {
            var result = Number.ToString();
            if (Type == DnType.Extension)
            {
                result += " " + LastName + " " + FirstName;
            }
            else if (Type == DnType.Queue || Type == DnType.IVR || Type == DnType.RingGroup)
            {
                result = Type.ToString() + " - " + result + " " + LastName;
            }
            else
            {
                result = Type.ToString() + " - " + result;
            }

            return result;
        }

        /// <summary>
        /// Get contact display name
        /// </summary>
        public string GetDisplayName()
        {
            // A null Type skips the switch and falls through to FirstName. Types the switch does
            // not list, such as Queue or IVR, fall through the same way.
            if (Type != null)
            {
                switch (Type.Value)
                {
                    case DnType.Extension:
                        // Trim removes the separator space when one part is missing: a null
                        // FirstName with LastName "Sales" gives "Sales".
                        return (FirstName + " " + LastName).Trim();

                    case DnType.Conference :
                        return "Conference place";

                    // None and ExternalLine entries show the raw Number instead of a name.
                    case DnType.None:
                    case DnType.ExternalLine:
                        return Number;
                }
            }
            return FirstName;
        }
  }
}
