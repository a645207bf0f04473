/*
 * Serializable data contract for a contact found or created for a call. It holds an id, a phone
 * number and a contact type, all settable after construction.
 */
using System;
using System.Runtime.Serialization;

namespace CRMPluginUtils
{
    [DataContract]
    public class ContactInfo
    {
        /// <summary>
        /// All three values are stored as given; null is not rejected.
        /// </summary>
        public ContactInfo(string id, string number, ContactTypes type)
        {
            this.id = id;
            this.number = number;
            this.type = type;
        }

        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// Numero
        /// </summary>
        [DataMember]
        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
        /// <summary>
        /// Tipo
        /// </summary>
        [DataMember]
        public ContactTypes Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        string id;
        string number;
        ContactTypes type;
    }
}
