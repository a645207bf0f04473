/*
 * Lays out busy lamp fields two per row and pads the rows out to whole pages of 18, so the pager
 * always has full pages. When ItemsSource changes, the highest lamp position sets the page count.
 * Setting PagesAtLeast then rebuilds Rows and raises the change notifications. AddBlfPage adds one
 * more page, up to three.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.MyPhoneClient.BusyLamp;
using Telerik.Windows;

namespace _soldeLin.Views.BusyLamp
{
    public partial class TwinBusyLampListView : UserControl, INotifyPropertyChanged
    {
        public const int BlfPageSize = 18;
        private const int MaxCountOfPages = 3;
        public int PageSize { get { return BlfPageSize; } }

        public static readonly DependencyProperty ItemsSourceProperty =
          DependencyProperty.Register("ItemsSource", typeof(IEnumerable<BusyLampField>),
          typeof(TwinBusyLampListView),
          new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, ItemsSourceChanged));

        private static void ItemsSourceChanged(DependencyObject d,
                DependencyPropertyChangedEventArgs e)
        {
            IEnumerable<BusyLampField> items = e.NewValue as IEnumerable<BusyLampField>;

            // With no lamps the page count stays as it is, and Rows is rebuilt so every slot holds
            // an EmptyBLF.
            if (items == null || !items.Any())
            {
                (d as TwinBusyLampListView).BuildRows();
                return;
            }
            int maxPosition = items.Max(x => x.Position);
            // Rounds up to whole rows of two positions. For example, a highest position of 37
            // gives 18 + 1 = 19 rows.
            int rowCount = maxPosition / 2 + maxPosition%2;
            // Pads up to a full page. In the example, 19 % 18 = 1, so 17 rows are added, giving 36
            // rows and PagesAtLeast = 2.
            var rowsOnLastPage = rowCount % BlfPageSize;
            if (rowsOnLastPage != 0)
                rowCount += (BlfPageSize-rowsOnLastPage);
            var listView = d as TwinBusyLampListView;
            listView.PagesAtLeast = rowCount / BlfPageSize;
        }

        public IEnumerable<BusyLampField> ItemsSource
        {
            get { return (IEnumerable<BusyLampField>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Starts at 1, so the constructor's BuildRows yields one page of 18 empty rows.
        /// </summary>
        private int _pagesAtLeast=1;

        public TwinBusyLampListView()
        {
            InitializeComponent();
            // XAML bindings under LayoutRoot resolve against this control's own properties.
            LayoutRoot.DataContext = this;
            BuildRows();
        }

        /// <summary>
        /// The rows the pager pages: positions 1 and 2, 3 and 4, ... for every page shown; a
        /// position without a lamp holds an EmptyBLF, so its settings add a lamp there.
        /// </summary>
        public IList<IBusyLampField[]> Rows { get; private set; }

        private void BuildRows()
        {
            var rows = new List<IBusyLampField[]>();
            // Steps through odd positions only. With one page it runs 1, 3, …, 35, so the rows
            // cover positions 1–36.
            for (int position = 1; position < PagesAtLeast * BlfPageSize * 2; position += 2)
            {
                rows.Add(new[] { GetLamp(position), GetLamp(position + 1) });
            }
            Rows = rows;
            OnPropertyChanged("Rows");
        }

        private IBusyLampField GetLamp(int position)
        {
            // The first lamp with a matching position wins over any duplicates. A null ItemsSource
            // or no match gives an EmptyBLF at that position.
            return (IBusyLampField)ItemsSource?.FirstOrDefault(x => x.Position == position) ?? new EmptyBLF(position);
        }

        public int PagesAtLeast
        {
            get { return _pagesAtLeast; }
            set
            {
                // The setter has no range check and rebuilds Rows even when the value is
                // unchanged.
                _pagesAtLeast = value;
                BuildRows();
                OnPropertyChanged("PagesAtLeast");
                OnPropertyChanged("CanAddMorePage");
            }
        }

        public bool CanAddMorePage
        {
            // The Add page button presumably binds to this, which is why PagesAtLeast also raises
            // its change.
            get { return _pagesAtLeast < MaxCountOfPages; }
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = null)
        {

            var handler = PropertyChanged;
            if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Implementation of INotifyPropertyChanged

        /// <summary>
        /// Uses the same limit as CanAddMorePage, so a click past three pages does nothing.
        /// </summary>
        private void AddBlfPage(object sender, RadRoutedEventArgs e)
        {
            if (PagesAtLeast < MaxCountOfPages)
                PagesAtLeast++;
        }
    }
}
