namespace CRMPluginUtils
{
    // State object for reading data asynchronously
    internal class ReceiveState
    {
        /// <summary>
        /// Links the received data to the connection index used by AbsTcpServer.
        /// </summary>
        public int workerSocketIndex;
        /// <summary>
        /// At most 1024 bytes are received per read.
        /// </summary>
        public byte[] buffer = new byte[1024];
    }
}
