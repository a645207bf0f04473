/*
 * Holds a Duration string, "0" until set, that bindings under the view's layout root can reach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace _soldeLin.Views.ForwardingRules
{
  public partial class OverrideProfilingView : UserControl
  {
    public static readonly DependencyProperty DurationProperty =
      DependencyProperty.Register("Duration", typeof(string),
                                  typeof(OverrideProfilingView),
                                  new FrameworkPropertyMetadata("0"));
    public string Duration
    {
      get { return (string)GetValue(DurationProperty); }
      set { SetValue(DurationProperty, value); }
    }

    public OverrideProfilingView()
    {
      InitializeComponent();

      // Bindings under the layout root resolve against this view, while the view's own DataContext
      // is left to its parent.
      this.LayoutRoot.DataContext = this;
    }
  }
}
