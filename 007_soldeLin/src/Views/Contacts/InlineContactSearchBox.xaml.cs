/*
 * Searches the phone book as the user types. A deferred-search behaviour on the input calls
 * Input_OnSearch, which reloads a PagingManager with the search string and shows the result list
 * only when typed text has matches. The manager is paired with the view model whose Items
 * collection is the list's only source, and ScrollChanged asks the manager to page further when
 * ScrollHelper allows. Arrow keys and mouse presses move the current item, and a double-click on a
 * result becomes a synthetic Return press.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using static _soldeLin.ExtendedControls.DeferredSearchBehaviour;
using _soldeLin.Helpers;
using _soldeLin.Services;
using _soldeLin.Services.Paging;
using _soldeLin.Services.PhoneBook;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Contacts
{
  public partial class InlineContactSearchBox : UserControl
  {
    public static readonly DependencyProperty TextProperty =
      DependencyProperty.Register("Text", typeof(string), typeof(InlineContactSearchBox),
                                  new FrameworkPropertyMetadata(String.Empty));

    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }

    public static readonly DependencyProperty SearchResultVisibilityProperty =
      DependencyProperty.Register("SearchResultVisibility", typeof(Visibility), typeof(InlineContactSearchBox),
                                  new FrameworkPropertyMetadata(Visibility.Collapsed));

    public Visibility SearchResultVisibility
    {
      get { return (Visibility)GetValue(SearchResultVisibilityProperty); }
      set { SetValue(SearchResultVisibilityProperty, value); }
    }

    /// <summary>
    /// Reload is called for each search, and OnScroll is called when ScrollHelper.ShouldLoadMore
    /// accepts a scroll event.
    /// </summary>
    private readonly PagingManager<PhoneBookContact> phoneBookManager;

    public event TextChangedEventHandler TextChanged;

    public InlineContactSearchBox()
    {
      InitializeComponent();
      System.Windows.Interactivity.Interaction.GetBehaviors(Input).Add(new ExtendedControls.DeferredSearchBehaviour { OnSearch = Input_OnSearch });

      LayoutRoot.DataContext = this;

      PhoneBookPager pager = new PhoneBookPager(App.GetServices().GetPhoneBookService(), PhoneBookPager.SearchMode.Everything, 25);
      InlineContactSeachboxVM vm = new InlineContactSeachboxVM();
      this.phoneBookManager = new PagingManager<PhoneBookContact>(pager, vm, new SpecialExtensionsSource());

      // The list is bound to vm.Items only here. Later searches never assign a new source, so
      // results reach the list only through vm.Items.
      SearchResults.ItemsSource = vm.Items;
    }

    /// <summary>
    /// Removes one character before the caret and moves the caret back; for example, "abc" with the
    /// caret at 2 becomes "ac" with the caret at 1. Nothing happens at position 0.
    /// </summary>
    public void Backspace()
    {
      var i = Input.SelectionStart;

      if (i > 0)
      {
        Text = Text.Remove(i - 1, 1);
        Input.Select(i - 1, 0);
      }
    }

    public void SetFocusOnInput()
    {
      if (!Input.IsFocused)
      {
        Action setFocusAction = () => Input.Focus();

        Input.Dispatcher.BeginInvoke(DispatcherPriority.Background, setFocusAction);
      }
    }

    /// <summary>
    /// First copies Text into the box's CurrentText if the two differ, so the box shows the string
    /// the insert is applied to. Example: Text "55" with the caret at 2 and input "1\t2" inserts
    /// "12", giving "5512" with the caret at 4.
    /// </summary>
    public void Insert(string text)
    {
      if (String.IsNullOrEmpty(text))
      {
        return;
      }

      if (Input.CurrentText != Text)
      {
        Input.CurrentText = Text;
      }
      // Remove control characters
      // Control characters are invisible characters that can have weird effects
      // when used in a text field
      text = Regex.Replace(text, @"[\u0000-\u001F]", string.Empty);

      var i = Input.SelectionStart;

      Text = Text.Insert(i, text);
      Input.Select(i + text.Length, 0);

      SetFocusOnInput();
    }

    /// <summary>
    /// Prefers the current contact's OwnNumber and falls back to the typed Text. The value is
    /// trimmed and then stripped of special characters.
    /// </summary>
    public string GetNumber()
    {
      var items = SearchResults.Items;
      var number = String.Empty;

      var item = items.CurrentItem as PhoneBookContact;
      if (item != null && !String.IsNullOrEmpty(item.OwnNumber))
      {
        number = item.OwnNumber;
      }

      if (String.IsNullOrEmpty(number))
      {
        number = Text;
      }

      return DialPadOperationsVM.Instance.StripSpecialCharaceters(number.Trim());
    }

    /// <summary>
    /// Searches with the string carried in the behaviour's arguments rather than the Text property.
    /// </summary>
    private async void Input_OnSearch(object sender, SearchHandlerArgs args)
    {
      await PerfromSearch(args.searchString);
    }

    /// <summary>
    /// Emptying the box collapses the list immediately, without waiting for a search. Every change
    /// is forwarded to TextChanged listeners.
    /// </summary>
    private void Input_TextChanged(object sender, TextChangedEventArgs args)
    {
      if (String.IsNullOrEmpty(Input.Text))
      {
        SearchResultVisibility = Visibility.Collapsed;
      }

      if (this.TextChanged != null)
      {
        this.TextChanged(this, args);
      }
    }

    /// <summary>
    /// Lets other code trigger a search with the box's current text.
    /// </summary>
    public async Task PerfromSearch()
    {
      await this.PerfromSearch(this.Input.Text);
    }

    /// <summary>
    /// A null search text is reloaded as an empty string.
    /// </summary>
    private async Task PerfromSearch(string searchText)
    {
      await this.phoneBookManager.Reload(searchText ?? string.Empty);

      // The list shows when a search of typed text finds contacts; it stays hidden for an empty
      // text, also when the text was emptied while the search ran.
      SearchResultVisibility = (!String.IsNullOrEmpty(searchText) && !String.IsNullOrEmpty(Input.Text) && SearchResults.HasItems)
        ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Up and Down step through the results with a step that has no current item past either end.
    /// The key is not marked handled.
    /// </summary>
    private void InlineContactSearchBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      var items = SearchResults.Items;

      if (e.Key == Key.Up)
      {
        if (items.CurrentItem == null)
        {
          items.MoveCurrentToLast();
          return;
        }
        if (items.CurrentPosition >= 0)
        {
          items.MoveCurrentToPrevious();
          return;
        }
      }

      if (e.Key == Key.Down)
      {
        if (items.CurrentItem == null)
        {
          items.MoveCurrentToFirst();
          return;
        }

        if (items.CurrentPosition < items.Count)
        {
          items.MoveCurrentToNext();
        }
      }
    }

    private void SearchResults_PreviewMouseDown(object sender, MouseButtonEventArgs args)
    {
      SelectItem(args);
    }

    /// <summary>
    /// A double-click on a result makes it current and then simulates Return, so it goes through
    /// the same Return handling as the keyboard.
    /// </summary>
    private void SearchResults_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs args)
    {
      if (SelectItem(args))
      {
        GeneratePreviewEnterKey();
      }
    }

    /// <summary>
    /// Builds a PreviewKeyDown event for Return with this control as its source and feeds it to the
    /// input manager. Return handlers on the route to this control then run as they would for a
    /// real key press.
    /// </summary>
    private void GeneratePreviewEnterKey()
    {
      KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(this), 0, Key.Return)
        {RoutedEvent = Keyboard.PreviewKeyDownEvent, Source = this, Handled = false};

      InputManager.Current.ProcessInput(args);
    }

    private bool SelectItem(MouseButtonEventArgs args)
    {
      var item = ItemsControl.ContainerFromElement(SearchResults, args.OriginalSource as DependencyObject) as ListBoxItem;
      return (item != null) && SearchResults.Items.MoveCurrentTo(item.DataContext);
    }

    private void InputBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      var items = SearchResults.Items;
      items.MoveCurrentTo(items.Count);
    }

    private void SearchResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      SearchResults.ScrollIntoView(SearchResults.SelectedItem);
    }

    /// <summary>
    /// Awaits the manager's OnScroll when ScrollHelper.ShouldLoadMore accepts the event. Because
    /// the handler is async void, the scroll does not wait for it to finish.
    /// </summary>
    private async void SearchResults_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      if (ScrollHelper.ShouldLoadMore(e))
      {
        await this.phoneBookManager.OnScroll();
      }
    }
  }
}
