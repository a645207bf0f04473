/*
 * Describes one contact entry as a protobuf-net message: identity, names, phone numbers, company,
 * ten generic address-or-data strings, an image, flags and who added it, with Id and Action as the
 * only members marked required. Two plain properties, ShowNumber and LastNameFirstName, have no
 * ProtoMember attribute, so they never travel on the wire and only steer how ToString formats the
 * entry. ToString and GetDisplayName both read the name fields first and fall back to other data
 * when both names are empty. ToString gives more detail and always appends Company and the text in
 * AddressNumberOrData5.
 */
using ProtoBuf;
using System;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"Contact")]
    public class Contact : global::ProtoBuf.IExtensible
    {
        public Contact() {}
        
        /// <summary>
        /// Required in the contract, and nullable so an unset value stays distinct from zero;
        /// TwosComplement encodes it as a plain varint, so a negative Id takes ten bytes.
        /// </summary>
        private int? _Id = default(int?);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Optional strings like this one have a null default, so protobuf-net writes them only
        /// when they hold a value; an empty string is still written.
        /// </summary>
        private string _FirstName = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        private string _LastName = default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        /// <summary>
        /// ToString prints Number after an ext: label whenever it is non-empty, whatever the
        /// contact type.
        /// </summary>
        private string _Number = default(string);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        private string _ExtensionNumber = default(string);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ExtensionNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string ExtensionNumber
        {
            get { return _ExtensionNumber; }
            set { _ExtensionNumber = value; }
        }
        /// <summary>
        /// Null means the type was not sent; ToString compares it with SimpleNumber and
        /// BridgeExtension to decide whether ExtensionNumber is printed.
        /// </summary>
        private ContactType? _ContactType = default(ContactType?);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ContactType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ContactType? ContactType
        {
            get { return _ContactType; }
            set { _ContactType = value; }
        }
        private string _Company = default(string);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Company", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        /// <summary>
        /// Ten string slots on tags 8 to 17 share one naming pattern; of these, the code here reads
        /// only slot 5, which ToString prints under the label email.
        /// </summary>
        private string _AddressNumberOrData0 = default(string);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"AddressNumberOrData0", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData0
        {
            get { return _AddressNumberOrData0; }
            set { _AddressNumberOrData0 = value; }
        }
        private string _AddressNumberOrData1 = default(string);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"AddressNumberOrData1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData1
        {
            get { return _AddressNumberOrData1; }
            set { _AddressNumberOrData1 = value; }
        }
        private string _AddressNumberOrData2 = default(string);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"AddressNumberOrData2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData2
        {
            get { return _AddressNumberOrData2; }
            set { _AddressNumberOrData2 = value; }
        }
        private string _AddressNumberOrData3 = default(string);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"AddressNumberOrData3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData3
        {
            get { return _AddressNumberOrData3; }
            set { _AddressNumberOrData3 = value; }
        }
        private string _AddressNumberOrData4 = default(string);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"AddressNumberOrData4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData4
        {
            get { return _AddressNumberOrData4; }
            set { _AddressNumberOrData4 = value; }
        }
        private string _AddressNumberOrData5 = default(string);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"AddressNumberOrData5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData5
        {
            get { return _AddressNumberOrData5; }
            set { _AddressNumberOrData5 = value; }
        }
        private string _AddressNumberOrData6 = default(string);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"AddressNumberOrData6", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData6
        {
            get { return _AddressNumberOrData6; }
            set { _AddressNumberOrData6 = value; }
        }
        private string _AddressNumberOrData7 = default(string);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"AddressNumberOrData7", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData7
        {
            get { return _AddressNumberOrData7; }
            set { _AddressNumberOrData7 = value; }
        }
        private string _AddressNumberOrData8 = default(string);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"AddressNumberOrData8", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData8
        {
            get { return _AddressNumberOrData8; }
            set { _AddressNumberOrData8 = value; }
        }
        private string _AddressNumberOrData9 = default(string);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"AddressNumberOrData9", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AddressNumberOrData9
        {
            get { return _AddressNumberOrData9; }
            set { _AddressNumberOrData9 = value; }
        }
        /// <summary>
        /// Required like Id, yet it sits on tag 18 among the optional members; the tag number, not
        /// the position in the class, decides the wire layout.
        /// </summary>
        private ActionType? _Action = default(ActionType?);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private string _ContactImage = default(string);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"ContactImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string ContactImage
        {
            get { return _ContactImage; }
            set { _ContactImage = value; }
        }
        /// <summary>
        /// A nullable bool: null leaves tag 20 off the wire, while false is written as a value.
        /// </summary>
        private bool? _IsEditable = default(bool?);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"IsEditable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? IsEditable
        {
            get { return _IsEditable; }
            set { _IsEditable = value; }
        }
        /// <summary>
        /// Tag numbering jumps from 20 to 22 here, so a tag 21 field arriving in a message maps to
        /// no property and ends up in the extension object.
        /// </summary>
        private string _CrmContactData = default(string);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"CrmContactData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string CrmContactData
        {
            get { return _CrmContactData; }
            set { _CrmContactData = value; }
        }
        private ContactAddedByEnum? _AddedBy = default(ContactAddedByEnum?);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"AddedBy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ContactAddedByEnum? AddedBy
        {
            get { return _AddedBy; }
            set { _AddedBy = value; }
        }

        /// <summary>
        /// Filled lazily by protobuf-net with unrecognised fields; with createIfMissing false the
        /// call returns whatever is stored, which may be null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Not serialized: both flags live only on this object and are false after deserialization,
        /// so callers set them before calling ToString.
        /// </summary>
        public bool ShowNumber { get; set; }

        public bool LastNameFirstName { get; set; }

        /// <summary>
        /// Builds a one-line summary starting with the contact type in brackets; a null ContactType
        /// prints as empty brackets because a nullable without a value converts to an empty string.
        /// </summary>
        public override string ToString()
        {
            string retString = "[" + ContactType.ToString() + "]: ";
            // With both names empty the numbers are shown whatever ShowNumber says, since nothing
            // else identifies the entry in this branch.
            if (String.IsNullOrEmpty(this.LastName) && String.IsNullOrEmpty(this.FirstName))
            {
                // A null ContactType matches neither type, so the "int:" part is left out.
                if (ContactType == MyPhone.Notifications.ContactType.SimpleNumber || ContactType == MyPhone.Notifications.ContactType.BridgeExtension)
                {
                    retString += " int:" + ExtensionNumber;
                }
                if (!String.IsNullOrEmpty(Number))
                {
                    retString += " ext:" + Number;
                }
                return retString + "(company: " + Company + ", email: " + AddressNumberOrData5 + ")";
            }

            // Example: FirstName "A", LastName "B", type SimpleNumber, ExtensionNumber "100",
            // Number empty, with ShowNumber and LastNameFirstName true, gives "[SimpleNumber]: B,
            // A int:100(company: , email: )".
            if (LastNameFirstName)
            {
                retString += LastName + ", " + FirstName;
            }
            else
            {
                retString += FirstName + " " + LastName;
            }
            // With names present, numbers appear only when ShowNumber is set; the type check for
            // the int part is the same as in the nameless branch.
            if (ShowNumber)
            {
                if (ContactType == MyPhone.Notifications.ContactType.SimpleNumber || ContactType == MyPhone.Notifications.ContactType.BridgeExtension)
                {
                    retString += " int:" + ExtensionNumber;
                }
                if (!String.IsNullOrEmpty(Number))
                {
                    retString += " ext:" + Number;
                }
            }
            // A null Company or AddressNumberOrData5 concatenates as empty text, so the suffix is
            // present even when both are missing.
            return retString + "(company: " + Company + ", email: " + AddressNumberOrData5 + ")";
        }

        /// <summary>
        /// Example: FirstName "A" and LastName null give "A ", which Trim reduces to "A"; when both
        /// names are empty the result is Company, which may itself be null.
        /// </summary>
        public string GetDisplayName()
        {
            // return display name = concatenation of the first and last name, if available;
            // if not available, return company instead
            return (!string.IsNullOrEmpty(this.FirstName) || !string.IsNullOrEmpty(this.LastName)) ? (this.FirstName + " " + this.LastName).Trim() : this.Company;
        }
    }
}
