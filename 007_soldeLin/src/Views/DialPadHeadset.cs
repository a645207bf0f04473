namespace _soldeLin.Views
{
    /// <summary>
    /// The dial pad's link to headsets: their handlers are registered while the dial pad is
    /// loaded, and a headset with its own ringer silences the dial pad's ring.
    /// No headset integration is in the build yet (Headset/ is left out, see the README), so
    /// nothing is attached and the dial pad rings itself.
    /// </summary>
    internal class DialPadHeadset
    {
        public bool IsRingerSupported
        {
            get { return false; }
        }

        public void RegisterEvents()
        {
        }

        public void UnregisterEvents()
        {
        }
    }
}
