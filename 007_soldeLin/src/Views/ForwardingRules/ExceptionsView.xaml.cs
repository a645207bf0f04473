/*
 * Lets the user edit a working copy of the current user's exception forwarding profile. On load
 * the profile is deep-cloned, or created empty, then named and bound as the DataContext. Add,
 * edit, delete and reorder handlers change the copy's Exceptions.Exceptions list in place and then
 * call Rebind, which refreshes the grid and hides the add button once the rule cap is reached.
 * Save wraps the copy in an update request, sends it over App.Channel when that channel is
 * authenticated, and then switches view through ChangeViewCommand, as Cancel does. Most handlers
 * log exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MyPhone.Notifications;
using _soldeLin.Helpers;
using _soldeLin.AppWindows;
using _soldeLin.ViewModel;
using _soldeLin.ExtendedControls;
using System.IO;
using ProtoBuf;

namespace _soldeLin.Views.ForwardingRules
{
    public partial class ExceptionsView : UserControl
    {
        /// <summary>
        /// Cap on the number of rules; TooManyExceptions compares with &gt;=, so adding stops once
        /// the count reaches 15, not 16.
        /// </summary>
        private const int MAX_ALLOWED_EXCEPTIONS = 15;
        /// <summary>
        /// Working copy made in UserControl_Loaded; the handlers edit this object and Save sends
        /// it, so edits touch cloned objects, not the profile held by DialPadOperationsVM.
        /// </summary>
        private ForwardingProfile _exceptionFwdProfile;

        /// <summary>
        /// Save and Cancel call Execute on this without a null check, so the host must assign it
        /// before either button is used.
        /// </summary>
        public ICommand ChangeViewCommand { get; set; }

        public ExceptionsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the rule editor in edit mode on the selected rule object itself, with the copy's
        /// whole rule list passed as ExceptionRules; Rebind is handed to ShowFakeDialog as its
        /// callback so the grid can re-read the edited rule.
        /// </summary>
        private void grdCallerExceptions_RowActivated(object sender, Telerik.Windows.Controls.GridView.RowEventArgs e)
        {
            try
            {
                if (grdCallerExceptions.SelectedItem != null)
                {
                    ExceptionRule er = grdCallerExceptions.SelectedItem as ExceptionRule;
                    if (er != null)
                    {
                        ExceptionFwRuleMain exceptionFWRule = new ExceptionFwRuleMain();
                        exceptionFWRule.IsInEditMode = true;
                        exceptionFWRule.ExceptionForwardingRule = er;
                        exceptionFWRule.ExceptionRules = _exceptionFwdProfile.Exceptions.Exceptions;
                        exceptionFWRule.ShowFakeDialog(Rebind, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when editing exception rule");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// A missing profile or a missing Exceptions container counts as not full, so the add
        /// button stays available in that case.
        /// </summary>
        private bool TooManyExceptions()
        {
            return _exceptionFwdProfile != null && _exceptionFwdProfile.Exceptions != null && _exceptionFwdProfile.Exceptions.Exceptions.Count() >= MAX_ALLOWED_EXCEPTIONS;
        }

        /// <summary>
        /// The grid must be told to re-read because the list is changed in place; the add button is
        /// then shown or hidden to match the count, e.g. adding the 15th rule collapses it and
        /// deleting one restores it.
        /// </summary>
        private void Rebind()
        {
            grdCallerExceptions.Rebind();
            if (grdCallerExceptions.SelectedItem != null)
            {
                grdCallerExceptions.ScrollIntoView(grdCallerExceptions.SelectedItem);
            }

            if (TooManyExceptions())
            {
                btnAddRule.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnAddRule.Visibility = System.Windows.Visibility.Visible;
            }
        }
          
        /// <summary>
        /// Copies by protobuf-serializing into memory and deserializing a fresh object graph, so
        /// the copy shares no objects with the source; on any failure it logs and returns null.
        /// </summary>
        private ForwardingProfile DeepClone(ForwardingProfile obj)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    Serializer.Serialize(ms, obj);
                    ms.Position = 0;
                    return Serializer.Deserialize<ForwardingProfile>(ms);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when moving deep cloning exception rule");
                Log.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// Runs each time Loaded fires, so the working copy is rebuilt from the view model and any
        /// unsaved edits from an earlier visit are discarded.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Exceptions != null)
            {
                _exceptionFwdProfile = DeepClone(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Exceptions);
            }
            else
            {
                _exceptionFwdProfile = new ForwardingProfile();
            }

            // Guarantees the container exists, because every handler reaches through
            // Exceptions.Exceptions.
            if (_exceptionFwdProfile.Exceptions == null)
            {
                _exceptionFwdProfile.Exceptions = new ExceptionFPType();
            }
            // The name always comes from MyPhoneVM, replacing any name carried over from the
            // clone.
            _exceptionFwdProfile.Name = MyPhoneClient.MyPhoneVM.ExceptionsProfileName;
            this.DataContext = _exceptionFwdProfile;

            // Only the collapse case is handled here; otherwise the button keeps whatever
            // visibility it already has.
            if (TooManyExceptions())
            {
                btnAddRule.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (grdCallerExceptions.SelectedItem != null)
                {
                    ExceptionRule er = grdCallerExceptions.SelectedItem as ExceptionRule;
                    int currentIndex = _exceptionFwdProfile.Exceptions.Exceptions.IndexOf(er);

                    // The first rule cannot move up.
                    if (currentIndex == 0)
                    {
                        return;
                    }

                    // Removing and reinserting one slot earlier swaps the rule with its
                    // predecessor, e.g. [A,B,C] with B selected becomes [B,A,C].
                    _exceptionFwdProfile.Exceptions.Exceptions.Remove(er);
                    _exceptionFwdProfile.Exceptions.Exceptions.Insert(currentIndex - 1, er);
                    Rebind();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when moving up exception rule");
                Log.Exception(ex);
            }
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (grdCallerExceptions.SelectedItem != null)
                {
                    ExceptionRule er = grdCallerExceptions.SelectedItem as ExceptionRule;
                    int currentIndex = _exceptionFwdProfile.Exceptions.Exceptions.IndexOf(er);

                    // The last rule cannot move down.
                    if (currentIndex == _exceptionFwdProfile.Exceptions.Exceptions.Count() - 1)
                    {
                        return;
                    }

                    _exceptionFwdProfile.Exceptions.Exceptions.Remove(er);
                    // After removal the list is one shorter, so inserting at currentIndex + 1
                    // lands after the former successor: [A,B,C] with B selected gives [A,C] and
                    // then [A,C,B].
                    _exceptionFwdProfile.Exceptions.Exceptions.Insert(currentIndex + 1, er);
                    Rebind();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when moving down exception rule");
                Log.Exception(ex);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var fwdProfile = _exceptionFwdProfile;
                if (fwdProfile != null)
                {
                    // Without an authenticated channel nothing is sent, yet the view still
                    // switches below, so the edits are dropped without a message.
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var fwdProfiles = new ForwardingProfiles();
                        fwdProfiles.Items.Add(fwdProfile);
                        var requestUpdateFwdProfile = new RequestUpdateFwdProfile();
                        requestUpdateFwdProfile.Update = fwdProfiles;
                        // The action is set on the ForwardingProfiles container, which now holds
                        // only this profile; the reply goes to
                        // ResponseHelper.ResponseAcknowledgementReceived.
                        requestUpdateFwdProfile.Update.Action = ActionType.Updated;
                        App.Channel.BeginRequest(requestUpdateFwdProfile, ResponseHelper.ResponseAcknowledgementReceived, null);
                    }
                }
                ChangeViewCommand.Execute(ForwardingProfileView.MainView);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when saving exception forwarding profile");
                Log.Exception(ex);
            }
        }

        private void btnAddRule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Repeats the check behind the hidden button, in case the handler fires while the
                // cap is reached.
                if (TooManyExceptions())
                {
                    return;
                }

                ExceptionFwRuleMain exceptionFWRule = new ExceptionFwRuleMain();
                // New rules default to an internal destination and, below, to OutOfSpecificHours
                // hours before the editor opens.
                ExceptionRule rule = new ExceptionRule()
                {
                    Destination = new ForwardDestination()
                    {
                        FwdType = ForwardDestinationType.FD_Internal
                    }
                };
                exceptionFWRule.ExceptionForwardingRule = rule;
                exceptionFWRule.ExceptionRules = _exceptionFwdProfile.Exceptions.Exceptions;

                exceptionFWRule.ExceptionForwardingRule.Hours = new OfficeHoursRule()
                {
                    RuleHoursType = HoursType.OutOfSpecificHours
                };
                exceptionFWRule.IsInEditMode = false;

                // The rule joins the list only inside this callback, so if the dialog never
                // invokes it the list stays unchanged.
                exceptionFWRule.ShowFakeDialog(() =>
                    {
                        var fwdProfile = _exceptionFwdProfile;
                        if (fwdProfile != null)
                        {
                            // Appended at the end, then selected and scrolled into view so the
                            // user sees the new rule.
                            fwdProfile.Exceptions.Exceptions.Add(rule);
                            Rebind();
                            grdCallerExceptions.SelectedItem = rule;
                            if (grdCallerExceptions.SelectedItem != null)
                            {
                                grdCallerExceptions.ScrollIntoView(grdCallerExceptions.SelectedItem);
                            }
                        }               
                    }, null);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when adding new exception rule");
                Log.Exception(ex);
            }
        }
       
        /// <summary>
        /// After deleting, the selection moves to the rule above, or to the new first rule when the
        /// first was deleted: deleting index 3 of 5 selects index 2, and deleting index 0 selects
        /// the former index 1, now index 0.
        /// </summary>
        private void btnDeleteRule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (grdCallerExceptions.SelectedItem != null)
                {
                    ExceptionRule er = grdCallerExceptions.SelectedItem as ExceptionRule;
                    var fp = _exceptionFwdProfile;
                    if (fp != null)
                    {
                        int index = _exceptionFwdProfile.Exceptions.Exceptions.IndexOf(er);
                        fp.Exceptions.Exceptions.Remove(er);
                        Rebind();
                        if (index != 0)
                        {
                            index--;
                        }
                        // Skips selection when the list is now empty or the index is out of range.
                        if (fp.Exceptions.Exceptions.Count > 0 && index >= 0 && index <= fp.Exceptions.Exceptions.Count - 1)
                        {
                            grdCallerExceptions.SelectedItem = fp.Exceptions.Exceptions[index];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when deleting exception rule");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Discards edits simply by leaving; the working copy is never sent.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ChangeViewCommand.Execute(ForwardingProfileView.MainView);
        }
    }
}
