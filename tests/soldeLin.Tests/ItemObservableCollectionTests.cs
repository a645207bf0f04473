/*
 * Checks that ItemObservableCollection relays an item's PropertyChanged as ItemPropertyChanged
 * only for items still in the list after AssignRange or RemoveRange. Each test fills the list,
 * rewrites it with a range method, subscribes afterwards, then raises a change on a removed item
 * and on a present one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using _soldeLin.Collections;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The range methods write the inner list without per-item events; the item subscriptions
    /// must follow them all the same.
    /// </summary>
    public class ItemObservableCollectionTests
    {
        /// <summary>
        /// Raises PropertyChanged only when Change is called, so each test decides exactly which
        /// items report.
        /// </summary>
        class Item : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            public void Change() { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name")); }
        }

        [Fact]
        public void AssignRangeMovesTheSubscriptionsToTheNewItems()
        {
            var old = new Item();
            var list = new ItemObservableCollection<Item> { old };
            var fresh = new Item();
            list.AssignRange(new[] { fresh });
            var senders = new List<object>();
            list.ItemPropertyChanged += (s, e) => senders.Add(s);

            old.Change();
            fresh.Change();

            // Only fresh should appear: AssignRange replaced old, so old's change must not reach
            // the handler.
            Assert.Equal(new object[] { fresh }, senders);
        }

        [Fact]
        public void BulkRemoveRangeDropsTheSubscriptionsOfRemovedItems()
        {
            var items = Enumerable.Range(0, 101).Select(i => new Item()).ToList();
            var list = new ItemObservableCollection<Item>();
            list.AddFew(items);
            var kept = new Item();
            list.Add(kept);
            list.RemoveRange(items);
            var senders = new List<object>();
            list.ItemPropertyChanged += (s, e) => senders.Add(s);

            items[0].Change();
            kept.Change();

            // items[0] went out through RemoveRange and must be silent; kept, added with a plain
            // Add, stays subscribed.
            Assert.Equal(new object[] { kept }, senders);
        }
    }
}
