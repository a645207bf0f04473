/*
 * Creates, caches and swaps the views shown in the main window's content area. A static table maps
 * each view key to a control type. GetControl builds a control on first request, tags it with its
 * key, caches it and registers it for data-change notices if it supports them, so each key keeps
 * one instance. ShowControlInView places the requested control in a Decorator, collapses the one
 * it replaces and records it as current. The dial pad is never placed in the decorator; it is
 * shown by visibility alone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.MyPhoneClient;
using _soldeLin.Views;
using _soldeLin.Views.Conference;

namespace _soldeLin.Helpers
{
    internal class MainWindowControlManager
    {
        /// <summary>
        /// Every type here needs a public parameterless constructor, because controls are built
        /// with Activator.CreateInstance. A key missing from this table, including None, makes
        /// lookups throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ControlInView, Type> _controlFactoryDictionary = new Dictionary
            <ControlInView, Type>
            {
                {ControlInView.DialPad, typeof (DialPadView)},
                {ControlInView.PresenceInfo, typeof (Views.Switchboard.PresenceView)},
                {ControlInView.PresenceInfoPhoneOperations, typeof (PresenceInfoPhoneOperations)},
                {ControlInView.PhoneBookContacts, typeof (ContactsView)},
                {ControlInView.CallHistory, typeof (CallHistoryView)},
                {ControlInView.CallHistoryInfoOperations, typeof (CallHistoryInfoOperations)},
                {ControlInView.ContactInfoPhoneOperations, typeof (ContactInfoOperations)},
                {ControlInView.NewPhoneBookContact, typeof (NewPhoneBookContact)},
                {ControlInView.VoiceMailInfo, typeof (VoicemailView)},
                {ControlInView.ConferencesMain, typeof (ConferencesMainView)},
                {ControlInView.ConferenceParticipant, typeof (ConferenceParticipantView)},
                {ControlInView.PrivateConferenceParticipants, typeof (ConferenceListActiveView)},
                {ControlInView.ConferenceVideoSettings, typeof (ConferenceVideoSettings)},
                {ControlInView.ScheduleConference, typeof (ScheduleConference)},
                {ControlInView.CreateConference, typeof (CreateConference)},
                {ControlInView.NoChatMessages, typeof (NoChatMessagesView)},
                {ControlInView.ChatParticipantExtensions, typeof (ChatParticipantExtensions)},
                {ControlInView.ChatMessagesHistory, typeof (ChatMessagesHistoryView)},
                {ControlInView.VoiceMailInfoOperations, typeof (VoiceMailInfoOperations)},
                {ControlInView.ConferenceParticipantExplicit, typeof (ConferenceParticipantExplicitView)},
                {ControlInView.WebScheduleConference, typeof (Views.WebMeeting.ConferenceWebListScheduleView)},
                {ControlInView.WebScheduleExplicit, typeof (Views.WebMeeting.ConferenceWebScheduleView)},
                {ControlInView.WebScheduleDocuments, typeof (Views.WebMeeting.ConferenceWebDocuments)},
                {ControlInView.WebScheduleAdvancedSettings, typeof (Views.WebMeeting.ConferenceWebScheduleAdvancedSettings)}
            };

        /// <summary>
        /// Cache of created controls by key; entries are never removed.
        /// </summary>
        private readonly Dictionary<ControlInView, UserControl> controlsInView =
            new Dictionary<ControlInView, UserControl>();

        private readonly IDataChangedManager _dataChangedManager;
        /// <summary>
        /// The control shown last; it stays null until ShowControlInView first succeeds.
        /// </summary>
        private UserControl _controlInView;

        public MainWindowControlManager(IDataChangedManager dataChangedManager)
        {
            _dataChangedManager = dataChangedManager;
        }

        public ControlInView GetCurrentControlInViewType()
        {
            if (_controlInView == null)
                return ControlInView.DialPad;
            // Tag holds the key that GetControl set when it created the control.
            return (ControlInView) _controlInView.Tag;
        }

        public UserControl GetCurrentControlInView()
        {
            return _controlInView;
        }

        /// <summary>
        /// Compares by type, so keys mapped to the same type would count as in view together.
        /// Before any view has been shown, the dial pad counts as in view.
        /// </summary>
        public bool IsInView(ControlInView key)
        {
            return _controlFactoryDictionary[GetCurrentControlInViewType()] == _controlFactoryDictionary[key];
        }

        public UserControl AddUserControl(ControlInView key)
        {
            // WPF controls must be created on the UI thread, so this entry point checks the thread
            // before delegating.
            Biz.Instance.EnsureRunningInUiThread();

            return GetControl(key);
        }

        public UserControl GetControl(ControlInView key)
        {
            Type controlType = _controlFactoryDictionary[key];
            if (!controlsInView.ContainsKey(key))
            {
                var ctrl = (UserControl) Activator.CreateInstance(controlType);
                ctrl.Tag = key;
                // A new dial pad starts Hidden and keeps its layout space; other controls start
                // Collapsed and take none.
                ctrl.Visibility = (key == ControlInView.DialPad) ? Visibility.Hidden : Visibility.Collapsed;
                controlsInView.Add(key, ctrl);

                // Only controls that implement IDataChanged are registered, and only once, when
                // they are created.
                var dataChanged = ctrl as Interfaces.IDataChanged;
                if (dataChanged != null)
                    _dataChangedManager.RegisterDataController(dataChanged);
                return ctrl;
            }
            return controlsInView[key];
        }

        public void ShowControlInView(Decorator placeholder, ControlInView controlType)
        {
            Biz.Instance.EnsureRunningInUiThread();
            // None has no entry in the factory table, so it is ignored here instead of throwing.
            if (controlType == ControlInView.None)
                return;
            try
            {
                UserControl control = GetControl(controlType);
                UIElement current = placeholder.Child;

                // The placeholder is emptied and its previous child collapsed, and the dial pad is
                // only made visible.
                if (controlType == ControlInView.DialPad)
                {
                    if (current != null)
                    {
                        placeholder.Child = null;
                        current.Visibility = Visibility.Collapsed;
                    } //if
                    UserControl newCurrent = controlsInView[controlType];
                    newCurrent.Visibility = Visibility.Visible;
                    _controlInView = newCurrent;
                    return;
                } //if

                // Re-showing the control already in the placeholder does nothing; without this
                // check, the last step would collapse the control just shown.
                if (placeholder.Child == control)
                    return;

                _controlInView = control;
                control.Visibility = Visibility.Visible;
                // The replaced control stays in the cache, and collapsing it keeps its visibility
                // in line with being off screen.
                placeholder.Child = control;
                if (current != null)
                    current.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when showing control in view");
                Log.Exception(ex);
            }
        }
    }
}
