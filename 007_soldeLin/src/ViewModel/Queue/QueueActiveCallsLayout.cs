/*
 * Stores three layout sizes for the queue's active calls view and raises a change notification
 * when any of them changes, in a form XmlSerializer reads and writes as XML attributes. Each value
 * starts at its default through its field initializer.
 */
using _soldeLin.Interfaces;
using System.ComponentModel;
using System.Xml.Serialization;

namespace _soldeLin.ViewModel.Queue
{
    /// <summary>
    /// Only used to store the Active calls Widths/Heights
    /// </summary>
    public class QueueActiveCallsLayout : BaseNotifyPropertyChanged, IQueueActiveCallsLayout
    {
        /// <summary>
        /// Each constant feeds both a field initializer and a DefaultValue attribute, so the two
        /// stay equal. XmlSerializer leaves out a value equal to its default, and reading XML
        /// without that attribute keeps the initializer value.
        /// </summary>
        private const double DefaultOtherPartyNumber = 40;
        private const double DefaultStateString = 100;
        private const double DefaultElapsedTime = 50;

        public QueueActiveCallsLayout()
        {
        }

        private double _OtherPartyNumber = DefaultOtherPartyNumber;

        /// <summary>
        /// Saved under the attribute name _id1, so renaming the property keeps existing saved data
        /// readable, but changing this attribute name does not.
        /// </summary>
        [DefaultValue( DefaultOtherPartyNumber )]
        [XmlAttribute( "_id1" )]
        public double OtherPartyNumber
        {
            get
            {
                return _OtherPartyNumber;
            }
            set
            {
                // Uses exact double comparison: setting 40 on a fresh instance raises nothing,
                // while 40.0000001 is stored and notified.
                if ( value != this._OtherPartyNumber )
                {
                    this._OtherPartyNumber = value;
                    OnPropertyChanged( "OtherPartyNumber" );
                }
            }
        }

        private double _StateString = DefaultStateString;

        [XmlAttribute( "_id2" )]
        [DefaultValue( DefaultStateString )]
        public double StateString
        {
            get
            {
                return _StateString;
            }
            set
            {
                if ( value != this._StateString )
                {
                    this._StateString = value;
                    OnPropertyChanged( "StateString" );
                }
            }
        }

        private double _ElapsedTime = DefaultElapsedTime;

        [XmlAttribute( "_id3" )]
        [DefaultValue( DefaultElapsedTime )]
        public double ElapsedTime
        {
            get
            {
                return _ElapsedTime;
            }
            set
            {
                if ( value != this._ElapsedTime )
                {
                    this._ElapsedTime = value;
                    OnPropertyChanged( "ElapsedTime" );
                }
            }
        }

    }
}
