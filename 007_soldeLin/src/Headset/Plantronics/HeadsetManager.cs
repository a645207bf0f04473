/*
 * Bridges a Plantronics headset, reached through the Spokes wrapper, and the application's call
 * handling held by Biz. Static Connect opens one process-wide connection that every instance
 * checks through _connected. It has to succeed before the constructor runs, or the instance never
 * subscribes to events and stays inactive. Call events from Biz are sent to the headset as
 * outgoing, incoming, answered or ended calls, and _calls pairs each application call with the id
 * the headset knows it by. Headset call and button events go the other way: they are looked up in
 * _calls and passed to _deviceManager.Events by call slot, gated by IsActive.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace _soldeLin.Headset.Plantronics
{
    class HeadsetManager : IHeadsetManager, IDisposable
    {
        /// <summary>
        /// Maps application calls to headset call ids in both directions. An entry is added when a
        /// call is announced to the headset and removed when either side ends the call.
        /// </summary>
        private readonly ActiveCalls _calls = new ActiveCalls();

        /// <summary>
        /// True only while the attached headset's product name appears in the current speaker
        /// device name. AudioDeviceChanged sets it and a detach clears it.
        /// </summary>
        private bool _deviceAccepted;
        private IDeviceManager _deviceManager;
        private global::Plantronics.UC.SpokesWrapper.Spokes _spokes;

        /// <summary>
        /// Static, so all instances share it. Only Connect sets it, and Disconnect does not reset
        /// it.
        /// </summary>
        private static bool _connected = false;

        public static void Connect()
        {
            try
            {
                // Once a connect has succeeded, further calls do nothing, so calling Connect twice
                // is harmless.
                if (!_connected)
                {
                    _connected = global::Plantronics.UC.SpokesWrapper.Spokes.Instance.Connect("BRIVOLIAPhoneForWindows");

                    if (!_connected)
                        Log.Error("Connection to Plantronics COM API failed");
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error occurred when initializing Plantronics headset support: " + exc.Message);
            }
        }

        public static void Disconnect()
        {
            try
            {
                // Skipped when Connect never succeeded, so there is no connection to close.
                if (_connected)
                    global::Plantronics.UC.SpokesWrapper.Spokes.Instance.Disconnect();
            }
            catch (Exception exc)
            {
                Log.Error("Error occured when disconnecting Plantronics headset support");
                Log.Exception(exc);
            }
        }

        public HeadsetManager(IDeviceManager deviceManager)
        {
            Biz.Instance.EnsureRunningInUiThread();

            _deviceManager = deviceManager;

            try
            {
                // Throwing here jumps to the catch, so _spokes stays null and no handlers of
                // either kind are attached. The instance then stays inactive for its whole life.
                if (!_connected)
                    throw new Exception("Plantronics support was not connected");

                _spokes = global::Plantronics.UC.SpokesWrapper.Spokes.Instance;

                AddSpokesEventHandlers();

                // update connected device
                AudioDeviceChanged();

                // Reached only if every earlier step succeeded, so an exception above leaves the
                // instance deaf to application call events.
                AddBizEventHandlers();
            }
            catch (Exception exc)
            {
                Log.Error("Error occurred when initializing Plantronics headset support");
                Log.Exception(exc);
            }
        }

        private void AddSpokesEventHandlers()
        {
            _spokes.Attached += _spokes_Attached;
            _spokes.Detached += _spokes_Detached;
            _spokes.ButtonPress += _spokes_ButtonPress;
            _spokes.CallAnswered += _spokes_CallAnswered;
            _spokes.CallEnded += _spokes_CallEnded;
            _spokes.CallSwitched += _spokes_CallSwitched;
        }

        private void RemoveSpokesEventHandlers()
        {
            // Guards the case where the constructor failed before _spokes was assigned.
            if (_spokes == null)
                return;

            _spokes.Attached -= _spokes_Attached;
            _spokes.Detached -= _spokes_Detached;
            _spokes.ButtonPress -= _spokes_ButtonPress;
            _spokes.CallAnswered -= _spokes_CallAnswered;
            _spokes.CallEnded -= _spokes_CallEnded;
            _spokes.CallSwitched -= _spokes_CallSwitched;
        }

        private void AddBizEventHandlers()
        {
            Biz.Instance.NewCall += Instance_NewCall;
            Biz.Instance.CallEstablished += Instance_CallEstablished;
            Biz.Instance.CallEnded += Instance_CallEnded;
            Biz.Instance.CallDialing += Instance_CallDialing;
            Biz.Instance.SlotChanged += Instance_SlotChanged;
        }

        private void RemoveBizEventHandlers()
        {
            Biz.Instance.NewCall -= Instance_NewCall;
            Biz.Instance.CallEstablished -= Instance_CallEstablished;
            Biz.Instance.CallEnded -= Instance_CallEnded;
            Biz.Instance.CallDialing -= Instance_CallDialing;
            Biz.Instance.SlotChanged -= Instance_SlotChanged;
        }

        public bool IsActive
        {
            // All three must hold: headset support enabled, the static connection up, and an
            // accepted device.
            get { return HeadsetSupport.IsHeadsetSupportEnabled() && _connected && _deviceAccepted; }

        }

        public bool IsRingerSupported
        {
            get { return IsActive; }
        }


        private void Instance_SlotChanged(object sender, Helpers.SlotChangedEventArgs e)
        {}

        private void Instance_CallDialing(object sender, Helpers.CallEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                // RegisterCall runs only while active, so calls placed while inactive never enter
                // _calls.
                if (IsActive)
                    _spokes.OutgoingCall(_calls.RegisterCall(e.Call), e.Call.getCallInfo().otherSIPIDDisplayName);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void Instance_CallEnded(object sender, Helpers.SlotChangedEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                // The call is fetched by slot number, so this depends on the slot still holding
                // the ending call when the event arrives.
                var call = Biz.Instance.GetCallInSlot(e.SlotNumber);

                if (call == null)
                    return;

                var headsetCallId = _calls.GetKey(call);

                // A null key means the headset was never told about this call, so there is nothing
                // to end.
                if (headsetCallId == null)
                    return;

                // The entry is removed even when inactive, so it does not linger. The id was read
                // first because EndCall still needs it after removal.
                _calls.UnregisterCall(call);

                if (IsActive)
                    _spokes.EndCall(headsetCallId.Value);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void Instance_CallEstablished(object sender, Helpers.CallEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                if (IsActive)
                {
                    var key = _calls.GetKey(e.Call);

                    // A call with no entry, for example one that arrived while inactive, is first
                    // announced as incoming so the headset has an id to answer.
                    if (key == null)
                    {
                        var id = _calls.RegisterCall(e.Call);
                        _spokes.IncomingCall(id, e.Call.getCallInfo().otherSIPIDDisplayName);
                        
                        key = id;
                    }

                    _spokes.AnswerCall(key.Value);
                }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void Instance_NewCall(object sender, Helpers.NewCallEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                if (IsActive)
                    _spokes.IncomingCall(_calls.RegisterCall(e.Call), e.Call.getCallInfo().otherSIPIDDisplayName);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void _spokes_CallSwitched(object sender, EventArgs e)
        {
            try
            {
                // Switching calls on the headset is reported to the application as a flash.
                _deviceManager.Events.OnFlash();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void _spokes_CallEnded(object sender, global::Plantronics.UC.SpokesWrapper.CallEndedArgs e)
        {
            try
            {
                // Ids missing from _calls, such as ones already removed by Instance_CallEnded, are
                // ignored, but the count check below still runs.
                var call = _calls.GetCall(e.CallId);

                if (call != null)
                {
                    _calls.UnregisterCall(call);
                    _deviceManager.Events.OnEndCall(call.getCallSlot());
                }

                // Once no registered calls remain, the audio link is set with
                // ConnectAudioLinkToDevice(false), the same call AudioDeviceChanged makes after
                // accepting a device.
                if (_calls.Count() == 0)
                    _spokes.ConnectAudioLinkToDevice(false);
            }
            catch(Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void _spokes_CallAnswered(object sender, global::Plantronics.UC.SpokesWrapper.CallAnsweredArgs e)
        {
            try
            {
                var call = _calls.GetCall(e.CallId);

                if (call != null)
                {
                    _deviceManager.Events.OnAnswerCall(call.getCallSlot());
                }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        /// <summary>
        /// Covers only the keypad: digits 0 to 9, star and pound. Any other button except reject
        /// has no entry and is dropped.
        /// </summary>
        private static readonly Dictionary<Interop.Plantronics.HeadsetButton, ButtonEvent> ButtonsDictionary =
            new Dictionary<Interop.Plantronics.HeadsetButton, ButtonEvent>
            {
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey0,
                    ButtonEvent.PhoneKey0
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey1,
                    ButtonEvent.PhoneKey1
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey2,
                    ButtonEvent.PhoneKey2
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey3,
                    ButtonEvent.PhoneKey3
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey4,
                    ButtonEvent.PhoneKey4
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey5,
                    ButtonEvent.PhoneKey5
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey6,
                    ButtonEvent.PhoneKey6
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey7,
                    ButtonEvent.PhoneKey7
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey8,
                    ButtonEvent.PhoneKey8
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonKey9,
                    ButtonEvent.PhoneKey9
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonStar,
                    ButtonEvent.PhoneKeyStar
                },
                {
                    Interop.Plantronics.HeadsetButton.eHeadsetButtonPound,
                    ButtonEvent.PhoneKeyPound
                }
            };

        private void _spokes_ButtonPress(object sender, global::Plantronics.UC.SpokesWrapper.ButtonPressArgs e)
        {
            try
            {
                if (!IsActive)
                    return;

                // Reject is checked before the lookup because it maps to a call action rather than
                // a key event.
                if (e.headsetButton == Interop.Plantronics.HeadsetButton.eHeadsetButtonReject)
                    _deviceManager.Events.OnRejectCall();
                else
                {
                    ButtonEvent newEvent;

                    if (ButtonsDictionary.TryGetValue(e.headsetButton, out newEvent))
                    {
                        // Value is always true, and no matching release event is sent for a key.
                        _deviceManager.Events.OnButtonPressed(new HeadsetEvents.ButtonEventArgs
                        {
                            Button = newEvent, Value = true
                        } );
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void _spokes_Attached(object sender, global::Plantronics.UC.SpokesWrapper.AttachedArgs e)
        {
            // AudioDeviceChanged requires the UI thread, so the check is queued on the application
            // dispatcher instead of running where the event was raised.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // update current device
                AudioDeviceChanged();
            }), new object[] { });
        }

        private void _spokes_Detached(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Queued like the attach case, so _deviceAccepted is only written on the UI
                // thread.
                _deviceAccepted = false;
            }), new object[] { });
        }

        /// <summary>
        /// Re-checks whether the attached headset is the active speaker. It runs from the
        /// constructor, from attach events, and from any outside caller when the audio device
        /// changes.
        /// </summary>
        public void AudioDeviceChanged()
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                if (!_connected)
                {
                    // Without the static connection no device can be accepted, and _spokes may be
                    // null, so the check stops here.
                    _deviceAccepted = false;
                    return;
                }

                var device = _spokes.GetDevice;
                var currentSoundDevice = HeadsetSupport.GetSpeakerDeviceName();

                // Accepted when a device is present and the current speaker name contains its
                // product name. For example, speaker "Speakers (Model 5)" with product "Model 5"
                // is accepted, while an empty speaker name or a different product name is not.
                _deviceAccepted = device != null && (!string.IsNullOrEmpty(currentSoundDevice)) && currentSoundDevice.Contains(device.ProductName);

                // Runs only on acceptance. A rejected device leaves the audio link untouched.
                if (_deviceAccepted)
                    _spokes.ConnectAudioLinkToDevice(false);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// Removes both sets of handlers but leaves the shared static connection open, since
        /// closing it is the job of the static Disconnect.
        /// </summary>
        public void Dispose()
        {
            Biz.Instance.EnsureRunningInUiThread();

            try
            {
                RemoveBizEventHandlers();
                RemoveSpokesEventHandlers();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }
    }
}
