/*
 * Every log level, Exception and Dispose has an empty body, so passing this where an ILog is
 * required drops all output. The message and format arguments are never read, so no formatting
 * work is done either.
 */
using System;
using MyPhoneClientChannelNet.Interfaces;

namespace MyPhoneClientChannelNet.Implementation
{
    public class NullLogger : ILog
    {
        #region ILog implementation

        public void Critical(string mess, params object[] varArgs)
        {
            
        }

        public void Error(string mess, params object[] varArgs)
        {
            
        }

        public void Exception(Exception ex)
        {
            
        }

        public void Info(string mess, params object[] varArgs)
        {
            
        }

        public void Trace(string mess, params object[] varArgs)
        {
            
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            
        }

        #endregion
    }
}
