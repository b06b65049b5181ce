/*
 * Writes every message to System.Diagnostics.Trace as one line holding time, level, caller file,
 * line and member. No level is filtered out here: Verbose is written just like Critical. The
 * LogAndMessage overloads write the same line first and then show a box. The contextual forms put
 * the log text (or the exception's message) into the box. The MessageBoxType forms show a fixed
 * box whose text comes from its type, not from the message. The box factory is looked up on each
 * call, so logging works even where no factory is registered.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using SnagitCommonDotNet.Utilities.MessageBoxes;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Logging
{
    /// <summary>
    /// Writes each message with its level and caller to the trace log; the LogAndMessage forms
    /// then show the message box of the given type, a contextual one with the message as its data.
    /// </summary>
    public class CommonMessageLogger : ICommonMessageLogger
    {
        /// <summary>
        /// The caller parameters are filled by the language at each call site, so callers pass only
        /// the message; passing them by hand would log the wrong place.
        /// </summary>
        public void LogCritical(string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Critical", logMsg, callerPath, callerName, lineNumber);
        }

        /// <summary>
        /// The contextual form passes logMsg as the box's data, where the factory puts it into the
        /// box text, so the user sees the same text that is logged.
        /// </summary>
        public void LogAndMessageCritical(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Critical", logMsg, callerPath, callerName, lineNumber);
            // With no container or no registered factory the ?. skips the box silently; the line
            // has already been written.
            MessageBoxFactory?.ShowContextualMessageBox(errorType, logMsg);
        }

        /// <summary>
        /// The fixed-box form shows only the texts tied to errorType; logMsg goes to the log alone.
        /// </summary>
        public void LogAndMessageCritical(MessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Critical", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        /// <summary>
        /// Each level below repeats the same three shapes: log only, log plus contextual box, and
        /// log plus fixed box.
        /// </summary>
        public void LogError(string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Error", logMsg, callerPath, callerName, lineNumber);
        }

        public void LogAndMessageError(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Error", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowContextualMessageBox(errorType, logMsg);
        }

        public void LogAndMessageError(MessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Error", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        public void LogWarning(string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Warning", logMsg, callerPath, callerName, lineNumber);
        }

        public void LogAndMessageWarning(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Warning", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowContextualMessageBox(errorType, logMsg);
        }

        public void LogAndMessageWarning(MessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Warning", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        public void LogInfo(string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Info", logMsg, callerPath, callerName, lineNumber);
        }

        public void LogAndMessageInfo(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Info", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowContextualMessageBox(errorType, logMsg);
        }

        public void LogAndMessageInfo(MessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Info", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        public void LogVerbose(string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Verbose", logMsg, callerPath, callerName, lineNumber);
        }

        public void LogAndMessageVerbose(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Verbose", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowContextualMessageBox(errorType, logMsg);
        }

        public void LogAndMessageVerbose(MessageBoxType errorType, string logMsg,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Verbose", logMsg, callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        public void LogException(Exception ex,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            // ToString gives the type, message, inner exceptions and stack trace; a null exception
            // writes an empty message instead of throwing.
            Write("Exception", ex?.ToString(), callerPath, callerName, lineNumber);
        }

        public void LogAndMessageException(ContextualMessageBoxType errorType, Exception ex,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Exception", ex?.ToString(), callerPath, callerName, lineNumber);
            // The box gets only the exception's Message, while the log above keeps the full text
            // with the stack trace.
            MessageBoxFactory?.ShowContextualMessageBox(errorType, ex?.Message);
        }

        public void LogAndMessageException(MessageBoxType errorType, Exception ex,
            [CallerFilePath] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            Write("Exception", ex?.ToString(), callerPath, callerName, lineNumber);
            MessageBoxFactory?.ShowMessageBox(errorType);
        }

        /// <summary>
        /// Resolved on every access rather than cached, so a factory registered after this logger
        /// was built is still found; it is null when the container itself is null.
        /// </summary>
        private static IMessageBoxFactory MessageBoxFactory => Dependency.DependencyContainer?.Resolve<IMessageBoxFactory>();

        private static void Write(string level, string logMsg, string callerPath, string callerName, int lineNumber)
        {
            Trace.WriteLine($"{DateTime.Now:O} {level} {Path.GetFileName(callerPath)}:{lineNumber} {callerName}: {logMsg}");
        }
    }
}
