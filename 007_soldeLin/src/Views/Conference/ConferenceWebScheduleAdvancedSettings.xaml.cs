/*
 * Code-behind for the advanced-settings step of scheduling a web meeting. It binds to the shared
 * scheduling view model and stores the chosen sharing type there when the user moves on. It then
 * asks the shared Biz instance to switch the view.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
  public partial class ConferenceWebScheduleAdvancedSettings : UserControl
  {
    public ConferenceWebScheduleAdvancedSettings()
    {
      this.InitializeComponent();
      this.BindToViewModel();
    }

    private void btnNext_Click(object sender, RoutedEventArgs e)
    {
      // The combo box index is cast straight to the enum, so the item order must match the enum
      // values.
      ConferenceWebScheduleVM.Instance.CurrentSharingType = (WebMeetingSharingType) this.cmbSharingTypeSessionStart.SelectedIndex;
      Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleChooseParticipants));
    }

    private void btnGoBack_Click(object sender, RoutedEventArgs e)
    {
      Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleConference));
    }

    private void BindToViewModel()
    {
      this.DataContext = (object) ConferenceWebScheduleVM.Instance;
    }

    /// <summary>
    /// Each time the control becomes visible, the combo box is resynced from the view model.
    /// Nothing happens while it is hidden or when it already matches.
    /// </summary>
    private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (!(bool) e.NewValue)
        return;
      int num = (int) ConferenceWebScheduleVM.Instance.CurrentSharingType;
      if (num == this.cmbSharingTypeSessionStart.SelectedIndex)
        return;
      this.cmbSharingTypeSessionStart.SelectedIndex = num;
    }
  }
}
