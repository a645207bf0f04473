using System;

namespace MyPhoneClientChannelNet.Interfaces
{
    /// <summary>
    /// Logging sink used by the channel; disposable so buffered output can be released.
    /// </summary>
    public interface ILog : IDisposable
    {
        /// <summary>
        /// Write message in strict order and flush immediately
        /// </summary>
        /// <param name="varArgs">arguments</param>
        void Critical(string mess, params object[] varArgs);

        /// <summary>
        /// Write error message
        /// </summary>
        /// <param name="mess">message</param>
        /// <param name="varArgs">Arguments</param>
        void Error(string mess, params object[] varArgs);

        /// <summary>
        ///  Logs exception with complete description
        /// </summary>
        /// <param name="ex">Exception object to log</param>
        void Exception(Exception ex);

        /// <summary>
        /// Write info message
        /// </summary>
        /// <param name="mess">message</param>
        /// <param name="varArgs">Arguments</param>
        void Info(string mess, params object[] varArgs);

        /// <summary>
        /// Write trace message
        /// </summary>
        /// <param name="mess">message</param>
        /// <param name="varArgs">Arguments</param>
        void Trace(string mess, params object[] varArgs);
    }
}
