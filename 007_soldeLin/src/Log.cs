using System;
using System.Diagnostics;

namespace _soldeLin
{
    /// <summary>
    /// The program's log: one line per entry, written to the trace listeners.
    /// </summary>
    public static class Log
    {
        public static void Info(string format, params object[] args)
        {
            Write("INFO", args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            Write("ERROR", args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public static void Exception(Exception exception)
        {
            Write("EXCEPTION", Convert.ToString(exception));
        }

        private static void Write(string level, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", System.DateTime.Now, level, message));
        }
    }
}
