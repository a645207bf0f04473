namespace MyPhone
{
    /// <summary>
    /// Provides version number if the protocol and related library.
    /// </summary>
    public static class ProtocolVersion
    {
        /// <summary>
        /// Version of this protocol library.
        /// </summary>
        public const string Version = "2.4";
    }
}
