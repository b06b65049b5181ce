/*
 * Declares a leveled logging contract in six groups: Critical, Exception, Error, Warning, Info and
 * Verbose. Each group has a log-only method and two LogAndMessage overloads, which differ only in
 * whether the box type is ContextualMessageBoxType or MessageBoxType. Every method ends with three
 * caller-info parameters that the C# compiler fills in at the call site, so callers pass just the
 * box type and the message or exception.
 */
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using System.Runtime.CompilerServices;

namespace SnagitCommonDotNet.Logging
{
    public interface ICommonMessageLogger
    {
        /// <summary>
        /// The caller-info attributes fill in the call's source file path, member name and line.
        /// For example, LogCritical("x") called from a method named Save gets callerName "Save" and
        /// that call's own line. Passing any of these arguments explicitly replaces what the
        /// compiler would insert.
        /// </summary>
        void LogCritical(string logMsg,
        [CallerFilePathAttribute] string callerPath = null,
        [CallerMemberName] string callerName = null,
        [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// The two LogAndMessageCritical overloads are resolved by the first argument's type, so a
        /// ContextualMessageBoxType value binds here and a MessageBoxType value binds to the next
        /// overload.
        /// </summary>
        void LogAndMessageCritical(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageCritical(MessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// The exception variants take the System.Exception itself instead of a string, leaving the
        /// formatting of its message and stack to the implementation.
        /// </summary>
        void LogException(System.Exception ex,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageException(ContextualMessageBoxType errorType, System.Exception ex,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageException(MessageBoxType errorType, System.Exception ex,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);


        /// <summary>
        /// A helper method that wraps these calls records its own file, member and line, unless it
        /// forwards its own callers' values explicitly as arguments.
        /// </summary>
        void LogError(string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageError(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageError(MessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0); 

        void LogWarning(string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// The caller-info parameters are optional and come last. A new parameter inserted before
        /// them keeps existing calls compiling only if it also has a default value.
        /// </summary>
        void LogAndMessageWarning(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageWarning(MessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogInfo(string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageInfo(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageInfo(MessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// The three caller-info values are compile-time constants placed at each call site, so
        /// filling them adds no runtime lookup of the caller.
        /// </summary>
        void LogVerbose(string logMsg, 
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageVerbose(ContextualMessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);

        void LogAndMessageVerbose(MessageBoxType errorType, string logMsg,
            [CallerFilePathAttribute] string callerPath = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0);
    }
}
