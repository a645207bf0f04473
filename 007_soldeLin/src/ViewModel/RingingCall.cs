namespace _soldeLin.ViewModel
{
    /// <summary>
    /// A call ringing in on one of the dial pad's call slots, as listed on its incoming-call panel.
    /// </summary>
    public class RingingCall
    {
        public RingingCall(int slot, string number, string displayName)
        {
            Slot = slot;
            Number = number ?? string.Empty;
            DisplayName = displayName ?? string.Empty;
        }

        public int Slot { get; private set; }

        public string Number { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// The name when the caller sent one, the number otherwise.
        /// </summary>
        public string Caller
        {
            get { return string.IsNullOrEmpty(DisplayName) ? Number : DisplayName + " (" + Number + ")"; }
        }
    }
}
