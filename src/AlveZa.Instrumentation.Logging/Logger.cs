/*
 * Maps four log levels onto System.Diagnostics.Trace calls. Fatal is written at error level like
 * Error, but with a prefix that sets it apart.
 */
using System;
using System.Diagnostics;

namespace AlveZa.Instrumentation.Logging
{
    /// <summary>
    /// Writes through System.Diagnostics.Trace, so the application picks the listeners in its
    /// configuration (system.diagnostics).
    /// </summary>
    public static class Logger
    {
        public static void Info(string message)
        {
            // The message is passed as an argument to "{0}" rather than as the format itself, so
            // braces inside it are never read as format items.
            Trace.TraceInformation("{0}", message);
        }

        public static void Warning(string message)
        {
            Trace.TraceWarning("{0}", message);
        }

        public static void Error(string message, Exception exception)
        {
            // The exception is written through its ToString form, so its type name, message and
            // stack trace follow the message; a null exception leaves that slot empty.
            Trace.TraceError("{0} {1}", message, exception);
        }

        public static void Fatal(string message, Exception exception)
        {
            Trace.TraceError("FATAL: {0} {1}", message, exception);
        }
    }
}
