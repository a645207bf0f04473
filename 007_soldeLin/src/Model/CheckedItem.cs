/*
 * Holds an id, a name and an enabled flag for one selectable entry, with the public setters
 * notifying through the base SetField.
 */
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.Model
{
    public class CheckedItem : ViewModelBase
    {

        private bool _enabled;
        private string _name;
        private string _id;

        public CheckedItem()
        {

        }

        /// <summary>
        /// Writes the fields directly instead of going through SetField, so construction raises no
        /// property change notifications.
        /// </summary>
        public CheckedItem( string id, string name, bool enabled )
        {
            _id = id;
            _name = name;
            _enabled = enabled;
        }

        public string Id {
            get
            {
                return _id;
            }
            set
            {
                this.SetField( ref _id, value, () => this.Id );
            }
        }

        public bool Enabled {
            get
            {
                return _enabled;
            }
            set
            {
                this.SetField( ref _enabled, value, () => this.Enabled );
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this.SetField( ref _name, value, () => this.Name );
            }
        }

        public override string ToString()
        {
            // Name is left out of the result. For example, Id "a1" with Enabled true gives
            // "a1,True", and a null Id gives ",True".
            return _id + "," + _enabled;
        }

      
    }
}
