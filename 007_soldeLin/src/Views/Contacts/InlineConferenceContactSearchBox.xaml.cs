/*
 * Lets the user pick conference participants by typing. A deferred-search behaviour on the input
 * box calls txtSearch_OnSearch, which runs PerfromSearch against a
 * ConferenceParticipantFilteringBehaviour and shows the result list when the typed text has
 * matches. The VideoConference and PrivateConference flags switch that filter's email options and
 * rerun the search. Arrow keys and mouse presses move the result view's current item. Return, a
 * double-click or the add button turn either that item or the raw text into a
 * SimpleConferenceParticipantVM handed to TextReady. SearchResultVisibility is set by the handlers
 * that show and hide the list, and any mouse press in the main window hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using _soldeLin.Converters;
using static _soldeLin.ExtendedControls.DeferredSearchBehaviour;
using _soldeLin.Helpers;
using _soldeLin.Services.Paging;
using _soldeLin.ViewModel;
using _soldeLin.Views.Conference;
using Application = System.Windows.Application;

namespace _soldeLin.Views.Contacts
{
  public partial class InlineConferenceContactSearchBox : UserControl
  {
    /// <summary>
    /// Text is what searching, GetNumber and ConferenceParticipantFromText read. It starts as an
    /// empty string, so Remove and Insert on it work before anything is typed.
    /// </summary>
    public static readonly DependencyProperty TextProperty =
      DependencyProperty.Register("Text", typeof(string), typeof(InlineConferenceContactSearchBox),
                                  new FrameworkPropertyMetadata(String.Empty));

    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }
    #region WatermarkText
    public static readonly DependencyProperty WatermarkTextProperty =
      DependencyProperty.Register("WatermarkText", typeof(string), typeof(InlineConferenceContactSearchBox),
                                  new FrameworkPropertyMetadata(String.Empty));

    public string WatermarkText
    {
      get { return (string)GetValue(WatermarkTextProperty); }
      set { SetValue(WatermarkTextProperty, value); }
    }
    #endregion

    /// <summary>
    /// Starts Collapsed; the handlers below switch it between Visible and Hidden to show or hide
    /// the result list.
    /// </summary>
    public static readonly DependencyProperty SearchResultVisibilityProperty =
      DependencyProperty.Register("SearchResultVisibility", typeof(Visibility), typeof(InlineConferenceContactSearchBox),
                                  new FrameworkPropertyMetadata(Visibility.Collapsed));

    public Visibility SearchResultVisibility
    {
      get { return (Visibility)GetValue(SearchResultVisibilityProperty); }
      set { SetValue(SearchResultVisibilityProperty, value); }
    }

    /// <summary>
    /// The filter that PerfromSearch queries. Its OnlyEmails and WithoutEmails options follow the
    /// VideoConference and PrivateConference properties.
    /// </summary>
    private readonly ConferenceParticipantFilteringBehaviour _filteringBehaviour;

    #region VideoConference

    public static readonly DependencyProperty VideoConferenceProperty =
      DependencyProperty.Register("VideoConference", typeof(bool), typeof(InlineConferenceContactSearchBox),
                                  new FrameworkPropertyMetadata(false, VideoConferencePropertyChangedCallback));

    /// <summary>
    /// Runs when VideoConference changes value. The new value becomes the filter's OnlyEmails
    /// option, and the results are searched again with the current Text so the list reflects the
    /// new mode at once. Because it is async void, whoever set the property does not wait for that
    /// search.
    /// </summary>
    private static async void VideoConferencePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue is bool)
      {
        var control = sender as InlineConferenceContactSearchBox;
        var videoConferenceStatus = (bool)e.NewValue;
        control._filteringBehaviour.OnlyEmails = videoConferenceStatus;
        await control.PerfromSearch();
      }
    }

    #endregion
    #region PrivateConference
    public static readonly DependencyProperty PrivateConferenceProperty =
    DependencyProperty.Register("PrivateConference", typeof(bool), typeof(InlineConferenceContactSearchBox),
                                new FrameworkPropertyMetadata(false, PrivateConferencePropertyChangedCallback));

    /// <summary>
    /// Works like the video callback, except that the new value sets the filter's WithoutEmails
    /// option before searching again.
    /// </summary>
    private static async void PrivateConferencePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue is bool)
      {
        var control = sender as InlineConferenceContactSearchBox;
        var privateConferenceStatus = (bool)e.NewValue;
        control._filteringBehaviour.WithoutEmails = privateConferenceStatus;
        await control.PerfromSearch();
      }
    }



    #endregion

    public bool VideoConference
    {
      get { return (bool)GetValue(VideoConferenceProperty); }
      set { SetValue(VideoConferenceProperty, value); }
    }

    public bool PrivateConference
    {
      get { return (bool)GetValue(PrivateConferenceProperty); }
      set { SetValue(PrivateConferenceProperty, value); }
    }

    /// <summary>
    /// Receives each chosen participant, whether it comes from Return, a double-click on a result
    /// or the add button. When it is null, nothing is delivered.
    /// </summary>
    public Action<SimpleConferenceParticipantVM> TextReady { get; set; }

    /// <summary>
    /// Raised from txtSearch_OnSearch with the original text-changed arguments carried inside the
    /// search arguments.
    /// </summary>
    public event TextChangedEventHandler TextChanged;

    private Window MainWindow { get { return Application.Current.MainWindow; } }

    public InlineConferenceContactSearchBox()
    {
      InitializeComponent();
      // Wires the behaviour's OnSearch callback to txtSearch_OnSearch, the only path that searches
      // as the user types.
      System.Windows.Interactivity.Interaction.GetBehaviors(Input).Add(new ExtendedControls.DeferredSearchBehaviour { OnSearch = txtSearch_OnSearch });

      _filteringBehaviour = new ConferenceParticipantFilteringBehaviour();

      // Only the layout root gets this control as its data context. Bindings inside it therefore
      // reach Text, WatermarkText and SearchResultVisibility, while the control's own DataContext
      // stays whatever the parent sets.
      LayoutRoot.DataContext = this;

      // Removing the handler before adding it keeps this instance from being subscribed twice.
      // After that, a press anywhere in the main window hides the result list.
      MainWindow.MouseDown -= MainWindow_MouseDown;
      MainWindow.MouseDown += MainWindow_MouseDown;
    }

    void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
    {
      SearchResultVisibility = Visibility.Hidden;
    }

    /// <summary>
    /// Deletes the one character before the caret and moves the caret back one; a selection is not
    /// removed as a whole. Example: Text "abc" with the caret at 2 becomes "ac" with the caret at
    /// 1. At position 0 nothing happens.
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

    /// <summary>
    /// Focus is queued at Background priority, so it runs after any higher-priority dispatcher work
    /// already pending rather than inside the current call.
    /// </summary>
    public void SetFocusOnInput()
    {
      if (!Input.IsFocused)
      {
        Action setFocusAction = () => Input.Focus();

        Input.Dispatcher.BeginInvoke(DispatcherPriority.Background, setFocusAction);
      }
    }

    /// <summary>
    /// Inserts at the caret after stripping characters U+0000 to U+001F, then puts the caret after
    /// the inserted text. Example: Text "12" with the caret at 1 and input "3\n" inserts "3",
    /// giving "132" with the caret at 2. Null or empty input returns before anything changes.
    /// </summary>
    public void Insert(string text)
    {
      if (String.IsNullOrEmpty(text))
      {
        return;
      }
      text = Regex.Replace(text, @"[\u0000-\u001F]", string.Empty);
      var i = Input.SelectionStart;
      Text = Text.Insert(i, text);
      Input.Select(i + text.Length, 0);
      SetFocusOnInput();
    }

    /// <summary>
    /// Prefers the OwnNumber of the current result. It falls back to the typed Text when there is
    /// no such item or its number is empty, then trims the value and passes it through
    /// StripSpecialCharaceters.
    /// </summary>
    public string GetNumber()
    {
      var items = SearchResults.Items;
      var number = String.Empty;

      var item = items.CurrentItem as SearchContactForConference;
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
    /// Only a RadWatermarkTextBox sender can change the list. Two or more characters trigger a
    /// search, an empty box hides the list, and a single character leaves the visibility as it was.
    /// The search reads the Text property, not the box's text.
    /// </summary>
    private async void txtSearch_OnSearch(object sender, SearchHandlerArgs args)
    {
      if (sender is Telerik.Windows.Controls.RadWatermarkTextBox)
      {
        var textBox = sender as Telerik.Windows.Controls.RadWatermarkTextBox;

        if (textBox.Text.Length > 1)
        {
          await PerfromSearch();
          // The list shows when a search of the typed text finds participants.
          SearchResultVisibility = (SearchResults.HasItems && !String.IsNullOrEmpty(Text)) ? Visibility.Visible : Visibility.Hidden;
        }
        else if (textBox.Text.Length == 0)
        {
          SearchResultVisibility = Visibility.Hidden;
        }
      }

      // TextChanged is raised on every callback, whichever sender it came from.
      if (TextChanged != null)
      {
        TextChanged(this, args.originalArgs);
      }
    }

    /// <summary>
    /// Replaces the result source with the filter's StartsWith matches for Text and then tries to
    /// keep the previously current item. Items is the same view before and after the new source is
    /// assigned, which is why the current item is read first.
    /// </summary>
    private async Task PerfromSearch()
    {
      var view = SearchResults.Items;
      var current = view.CurrentItem;

      SearchResults.ItemsSource = (await _filteringBehaviour.FindMatchingItemsAsync(Text, null, null, null, Telerik.Windows.Controls.TextSearchMode.StartsWith)).ToList();
      if (view.Count > 0)
      {
        if (current != null)
        {
          if (!view.MoveCurrentTo(current)) view.MoveCurrentTo(view.Count);
        }
        else
        {
          view.MoveCurrentTo(view.Count);
        }
      }
    }

    /// <summary>
    /// Arrow keys move the view's current item, with a step that has no current item between the
    /// ends. With three results, Down goes to 0, 1, 2, then past the end with no current item, then
    /// back to 0. Up from 0 leaves no current item, and the next Up goes to the last. The key is
    /// not marked handled, so it keeps routing.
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

    /// <summary>
    /// A press on a result only makes it current; acting on it takes a double-click or Return.
    /// </summary>
    private void SearchResults_PreviewMouseDown(object sender, MouseButtonEventArgs args)
    {
      SelectItem(args);
    }

    /// <summary>
    /// Returns without effect when the click is not on a result. Otherwise the clicked item, now
    /// current, becomes a participant passed to TextReady, and the list is hidden.
    /// </summary>
    private void SearchResults_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs args)
    {
      if (!SelectItem(args))
      {
        return;
      }

      var items = SearchResults.Items;
      var item = items.CurrentItem as SearchContactForConference;
      if (item == null)
      {
        return;
      }

      var conferenceParticipant = GetConfereceParticipant(item);

      if (TextReady != null)
      {
        TextReady(conferenceParticipant);
      }

      SearchResultVisibility = Visibility.Hidden;
    }

    /// <summary>
    /// Finds the ListBoxItem that contains the clicked element and makes its data item current.
    /// Returns false when the click is outside every item or the move fails.
    /// </summary>
    private bool SelectItem(MouseButtonEventArgs args)
    {
      var item = ItemsControl.ContainerFromElement(SearchResults, args.OriginalSource as DependencyObject) as ListBoxItem;
      return (item != null) && SearchResults.Items.MoveCurrentTo(item.DataContext);
    }

    /// <summary>
    /// Clicking the input box searches with the current Text and shows the list whenever there are
    /// matches. Unlike the typing path, this does not check whether the text is empty.
    /// </summary>
    private async void InputBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // show search results
      await PerfromSearch();
      if (SearchResults.HasItems)
      {
        SearchResultVisibility = Visibility.Visible;
      }

      var items = SearchResults.Items;
      items.MoveCurrentTo(items.Count);
    }

    /// <summary>
    /// Scrolls the list so the selected result stays in view.
    /// </summary>
    private void SearchResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      SearchResults.ScrollIntoView(SearchResults.SelectedItem);
    }

    /// <summary>
    /// Matches the extension number exactly. The first matching presence record wins, and null
    /// means no record has that extension.
    /// </summary>
    public IUserPresenceInfo LoockupPresenceInfo(string extentsionNumber)
    {
      return AllUserPresenceInfoVM.Instance.EverybodyUnique.FirstOrDefault(presence => presence.ExtensionNumber == extentsionNumber);
    }

    /// <summary>
    /// Copies the result's name, extension flag and email, and cleans its own number with
    /// StripSpecialCharaceters.
    /// </summary>
    public SimpleConferenceParticipantVM GetConfereceParticipant(SearchContactForConference sc)
    {
      var result = new SimpleConferenceParticipantVM()
      {
        Name = sc.DisplayName,
        IsExtension = sc.IsExtension,
        Email = sc.Email,
        Number = DialPadOperationsVM.Instance.StripSpecialCharaceters(sc.OwnNumber),
      };
      return result;
    }

    /// <summary>
    /// Builds a participant from the raw text. In a video conference the text is taken as an email
    /// without checking. Otherwise a valid email goes to Email, and anything else is treated as a
    /// number. For a number that matches a known extension, the name and email come from that
    /// presence record and IsExtension is set; in either case the cleaned text becomes the Number.
    /// </summary>
    SimpleConferenceParticipantVM ConferenceParticipantFromText()
    {
      var result = new SimpleConferenceParticipantVM();

      if (VideoConference)
      {
        result.Email = Text;
      }
      else if (EmailStringConverter.IsValidEmail(Text))
      {
        result.Email = Text;
      }
      else
      {
        var info = LoockupPresenceInfo(Text);
        if (info != null)
        {
          result.Name = info.FullName;
          result.Email = info.EmailAddress;
          result.IsExtension = true;
        }
        result.Number = DialPadOperationsVM.Instance.StripSpecialCharaceters(Text);
      }

      return result;
    }

    /// <summary>
    /// Escape clears the text and hides the list. Return delivers the current result, or else a
    /// participant built from the text. Text starts empty rather than null, so Return on an empty
    /// box still builds a participant from an empty string. Both keys are marked handled.
    /// </summary>
    private void Input_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        Text = "";
        e.Handled = true;
        SearchResultVisibility = Visibility.Hidden;
        return;
      }
      if (e.Key == Key.Return)
      {
        var items = SearchResults.Items;
        var item = items.CurrentItem as SearchContactForConference;

        SimpleConferenceParticipantVM conferenceParticipant;

        if (item != null)
        {
          conferenceParticipant = GetConfereceParticipant(item);

          if (TextReady != null)
          {
            TextReady(conferenceParticipant);
          }
        }
        else if (Text != null)
        {
          conferenceParticipant = ConferenceParticipantFromText();
          if (TextReady != null)
          {
            TextReady(conferenceParticipant);
          }
        }

        e.Handled = true;
        SearchResultVisibility = Visibility.Hidden;
      }
    }

    /// <summary>
    /// Always uses the typed text, ignores any current result, and leaves the list's visibility
    /// unchanged.
    /// </summary>
    private void btnAdd_Click(object sender, RoutedEventArgs e)
    {
      if (TextReady != null)
      {
        TextReady(ConferenceParticipantFromText());
      }
    }
  }
}
