namespace _soldeLin.ViewModel.Hotkey
{
    /// <summary>
    /// Actions that can be bound to global hotkeys.
    /// </summary>
    public enum HotkeyIdentifier
    {
        /// <summary>
        /// Get internal clipboard data and send to client application.
        /// </summary>
        Clipboard,
        /// <summary>
        /// Accept a call, that is selected by user's mouse.
        /// </summary>
        AnswerCall,
        /// <summary>
        /// Starts touchtone dial, allows user to choose an extension using keyboard to transfer the call.
        /// </summary>
        BlindTransfer,
        /// <summary>
        /// Starts attended transfer.
        /// </summary>
        AttendedTransfer,
        /// <summary>
        /// Hold/Resume the call.
        /// </summary>
        HoldResume,
        /// <summary>
        /// Park current call to a selected location.
        /// </summary>
        ParkCall,
        /// <summary>
        /// Pickup the parked call.
        /// </summary>
        PickupParkedCall,
        /// <summary>
        /// Reject incoming call.
        /// </summary>
        DeclineIncomingCall,
        /// <summary>
        /// Divert incoming call to voicemail.
        /// </summary>
        DivertToVM,
        /// <summary>
        /// Hang up the current call.
        /// </summary>
        HangUp
    }
}
