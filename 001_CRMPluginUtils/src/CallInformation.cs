/*
 * Holds the record of one phone call: its start and end times, its direction, whether it was
 * answered, the number, an optional matched contact and whether a pop-up was already shown. Every
 * field is exposed through a DataMember property, so the whole record serializes as a data
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace CRMPluginUtils
{
    [DataContract]
    public class CallInformation
    {
        private DateTime start;
        private DateTime end;
        private CallTypes callType;
        private CallStates callState;
        private string contactNumber;
        private ContactInfo contactInfo;
        private bool popUpShown;

        /// <summary>
        /// The defaults describe an unanswered inbound call with both times at DateTime.MinValue,
        /// an empty number and no contact.
        /// </summary>
        public CallInformation()
        {
            this.start = DateTime.MinValue; 
            this.end = DateTime.MinValue;
            this.callType = CallTypes.Inbound; 
            this.callState = CallStates.NotAnswered;
            this.contactNumber = String.Empty;
            this.contactInfo = null;
            this.popUpShown = false;
        }

        /// <summary>
        /// End starts equal to start, so the duration reads as zero until End is set. The state
        /// starts as not answered whatever the call type.
        /// </summary>
        public CallInformation(DateTime start, CallTypes callType, string contactNumber)
        {
            this.start = start;
            this.end = start;
            this.callType = callType;
            this.callState = CallStates.NotAnswered;
            this.contactNumber = contactNumber;
            this.contactInfo = null;
            this.popUpShown = false;
        }

        /// <summary>
        /// Works like the previous constructor but also attaches a contact already matched to the
        /// number.
        /// </summary>
        public CallInformation(DateTime start, CallTypes callType, string contactNumber, ContactInfo contactInfo)
        {
            this.start = start;
            this.end = start;
            this.callType = callType;
            this.callState = CallStates.NotAnswered;
            this.contactNumber = contactNumber;
            this.contactInfo = contactInfo;
            this.popUpShown = false;
        }

        /// <summary>
        /// DataContractSerializer does not run a constructor when deserializing. Any member missing
        /// from the data therefore keeps its CLR default, such as a null ContactNumber, rather than
        /// the values set above.
        /// </summary>
        [DataMember]
        public DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

        [DataMember]
        public DateTime End
        {
            get { return end; }
            set { end = value; }
        }

        [DataMember]
        public CallTypes CallType
        {
            get { return callType; }
            set { callType = value; }
        }

        [DataMember]
        public CallStates CallState
        {
            get { return callState; }
            set { callState = value; }
        }

        [DataMember]
        public string ContactNumber
        {
            get { return contactNumber; }
            set { contactNumber = value; }
        }

        [DataMember]
        public ContactInfo ContactInfo
        {
            get { return contactInfo; }
            set { contactInfo = value; }
        }

        [DataMember]
        public bool PopUpShown
        {
            get { return popUpShown; }
            set { this.popUpShown = value; }
        }
    }
}
