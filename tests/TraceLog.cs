/*
 * Captures trace output by attaching a temporary listener around an action and returning the text
 * that was collected.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace AlveZa.Tests
{
    /// <summary>What the Logger writes through System.Diagnostics.Trace while an action runs.</summary>
    internal static class TraceLog
    {
        public static string Of(Action action)
        {
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            // Trace.Listeners is shared by the whole process, so output from other threads during
            // the action is captured as well.
            Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                // The listener is removed in finally, so an action that throws leaves no listener
                // behind; the exception then propagates and no text is returned.
                Trace.Listeners.Remove(listener);
            }
            // Flushing after removal moves any buffered output into the StringWriter before it is
            // read.
            listener.Flush();
            return text.ToString();
        }
    }
}
