/*
 * A reorderable list control: it exposes a collection of CheckedItem objects and a title as
 * dependency properties, and its up and down buttons move the current item one place within that
 * same collection. Because the move is made on the bound ObservableCollection itself, whoever
 * supplied ItemsSource sees the new order directly. The constructor points LayoutRoot's
 * DataContext at the control, so bindings inside it resolve against ItemsSource and Title, not
 * against the DataContext inherited from the parent.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.ViewModel;
using _soldeLin.ExtendedControls;

namespace _soldeLin.Views
{
    public partial class PriorityList : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty =
          DependencyProperty.Register(
          "ItemsSource", typeof(ObservableCollection<CheckedItem>), typeof(PriorityList),
          new FrameworkPropertyMetadata(null));

        public ObservableCollection<CheckedItem> ItemsSource
        {
            get
            {
                return
                  (ObservableCollection<CheckedItem>)this.GetValue(ItemsSourceProperty);
            }
            set
            {
                this.SetValue(ItemsSourceProperty, value);
            }
        }

        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register(
          "Title", typeof(string), typeof(PriorityList),
          new FrameworkPropertyMetadata(null));

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }


        public PriorityList()
        {
            this.InitializeComponent();
            this.LayoutRoot.DataContext = this;
        }

        private void btnArrowUp_Click(object sender, RoutedEventArgs e)
        {
            // When nothing is current, the cast yields null, IndexOf returns -1, and the guard
            // below returns.
            var selected = lstAudioCodecs.CurrentItem as CheckedItem;
            var index = this.ItemsSource.IndexOf(selected);
            // Catches both the -1 case and the first item, which has nothing above it.
            if (index <= 0)
            {
                return;
            }
            this.ItemsSource.Move(index, index - 1);
            // Makes the moved item current again, so repeated clicks keep moving the same entry.
            this.lstAudioCodecs.CurrentItem = selected;
        }

        private void btnArrowDown_Click(object sender, RoutedEventArgs e)
        {
            var selected = lstAudioCodecs.CurrentItem as CheckedItem;
            var index = this.ItemsSource.IndexOf(selected);
            // With four items, the last index is 3, and 3 >= 4 - 1 stops the move; -1 also returns
            // here.
            if (index < 0 || index >= this.ItemsSource.Count - 1)
            {
                return;
            }
            this.ItemsSource.Move(index, index + 1);
            this.lstAudioCodecs.CurrentItem = selected;
        }
    }
}
