using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Define un ObservableCollection que dispara un evento cada vez que cualquier valor de la coleccion cambia
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueObservableCollection<T> : ItemObservableCollection<T>
        where T:INotifyPropertyChanged
    {
        public class ItemReplacedArg : System.EventArgs
        {
            public T Item { get; set; }
        }
        public delegate void ReplaceDelegate(object sender,ItemReplacedArg args);//Define un delegado que retorna los argumentos del item cambiado

        public event ReplaceDelegate EventItemUpdating;//Evento que se llama antes de invocar los otros eventos de coleccion
        public event ReplaceDelegate EventItemUpdated;//Evento que se llama despues de invocar los otros eventos de coleccion

        public ValueObservableCollection() : base()
        {
            this.ItemPropertyChanged += ValueObservableCollection_ItemPropertyChanged;
        }
        public ValueObservableCollection(IEnumerable<T> collection) : base(collection)
        {
            this.ItemPropertyChanged += ValueObservableCollection_ItemPropertyChanged;
        }

        /// <summary>
        /// Turns a property change inside any item into a Replace collection event on that item, so
        /// views bound to the collection refresh it.
        /// </summary>
        void ValueObservableCollection_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.EventItemUpdating != null)
            {
                // The cast assumes the sender is an item of type T, as raised through
                // ItemPropertyChanged.
                this.EventItemUpdating(this, new ItemReplacedArg() { Item = (T)sender });
            }
            // The old and new item are the same object, and the index comes from IndexOf; a
            // duplicate item resolves to its first position.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Replace, sender,sender, this.IndexOf((T)sender)));
            if (this.EventItemUpdated != null)
            {
                this.EventItemUpdated(this, new ItemReplacedArg() { Item = (T)sender });
            }
        }
    }
}
