/*
 * Static logging facade over NLog. Each call takes the logger name from the class of the calling
 * method and checks the level. It then writes the message prefixed with "Class.Method| ". Both
 * names are found by walking the stack at fixed depths, so the public methods must be called
 * directly from the code being logged. Error and fatal paths also raise UserErrorMessage with a
 * user-facing text from Resources.
 */
using NLog;
using BelleLor.Properties;
using System;
using System.Linq;
using System.Resources;
using System.Threading;

namespace BelleLor
{
    using System.Diagnostics;
    using System.Text;

    public class L
    {
        /// <summary>
        /// Frame 0 is this method, frame 1 is the L method that called it, and frame 2 is the code
        /// that called L.
        /// </summary>
        private static string GetCallingMethodSignature()
        {
            StackTrace stackTrace = new StackTrace();
            StackFrame stackFrame = stackTrace.GetFrame(2);
            System.Reflection.MethodBase methodBase = stackFrame.GetMethod();
            StringBuilder sb = new StringBuilder();
            sb.Append(methodBase.ReflectedType.Name).Append(".").Append(methodBase.Name);
            return sb.ToString();
        }

        /// <summary>
        /// Depth 3 counts this method, the Default getter or IsLogLevelEnabled, and the L method
        /// above it. If the frames cannot be read, the exception text is returned and becomes the
        /// logger name instead of an exception being thrown.
        /// </summary>
        private static string GetCurrentLoggerName()
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                StackFrame[] stackFrames = stackTrace.GetFrames();
                var className = stackFrames[3].GetMethod().ReflectedType.Name;
                return className;
            }
            catch (Exception exception)
            {
                return "Exception in logger: " + exception.Message;
            }
        }

        /// <summary>
        /// Every read walks the stack and looks up the logger again, so a method that reads Default
        /// twice does this work twice.
        /// </summary>
        public static NLog.Logger Default
        {
            get
            {
                var loggerName = GetCurrentLoggerName();
                return LogManager.GetLogger(loggerName);
            }
        }

        public delegate void DelegateString(string message);
        /// <summary>
        /// Raised by Fatal, FatalException and Exception with text meant for the user; with no
        /// subscriber the text is dropped.
        /// </summary>
        public static event DelegateString UserErrorMessage;

        public static bool IsTraceEnabled => Default.IsTraceEnabled;

        /// <summary>
        /// Returns false when NLog has no configuration.
        /// </summary>
        private static bool IsLogLevelEnabled(LogLevel logLevel)
        {
            if (LogManager.Configuration == null)
                return false;

            // Выстраховка: отсекает отладочные сообщения на том уровне, куда они еще не дошли
            var rev = LogManager.Configuration.LoggingRules.Any(x => x.IsLoggingEnabledForLevel(logLevel));
            // First, cheaply rejects a level that no rule enables, before the stack walk needed
            // for the logger name.
            if (!rev)
                return false;

            var loggerName = GetCurrentLoggerName();

            // Выстраховка: отсекает отладочные сообщения на том уровне, куда они еще не дошли
            var matchedLoggerRules = LogManager.Configuration.LoggingRules.Where(x => x.NameMatches(loggerName)).ToList();
            // Only rules whose name pattern matches the calling class decide the result.
            rev = matchedLoggerRules.Any(x => x.IsLoggingEnabledForLevel(logLevel));
            if (!rev)
                return false;

            return rev;
        }

        public static void Trace(string message, params object[] args)
        {            
            if (!Default.IsTraceEnabled)
                return;
            Default.Log(LogLevel.Trace, GetCallingMethodSignature() + "| " + message, args);
        }

        public static void Warn(string message, params object[] args)
        {
            if (!Default.IsWarnEnabled)
                return;
            Default.Log(LogLevel.Warn, GetCallingMethodSignature() + "| " + message, args);
        }

        public static void Info(string message, params object[] args)
        {
            if (!Default.IsInfoEnabled)
                return;
            Default.Log(LogLevel.Info, GetCallingMethodSignature() + "| " + message, args);
        }

        /// <summary>
        /// Uses the rule check above instead of the logger's IsDebugEnabled flag.
        /// </summary>
        public static void Debug(string message, params object[] args)
        {
            if (!IsLogLevelEnabled(LogLevel.Debug))
                return;
            Default.Log(LogLevel.Debug, GetCallingMethodSignature() + "| " + message, args);
        }

        /// <summary>
        /// Writes an empty Debug line ("Class.Method| "), used to set entries apart.
        /// </summary>
        public static void Debug()
        {
            if (!IsLogLevelEnabled(LogLevel.Debug))
                return;
            Default.Log(LogLevel.Debug, GetCallingMethodSignature() + "| ");
        }

        public static void Error(string message, params object[] args)
        {
            if (!Default.IsErrorEnabled)
                return;
            Default.Log(LogLevel.Error, GetCallingMethodSignature() + "| " + message, args);
        }

        public static void Fatal(string message, params object[] args)
        {
            if (!Default.IsFatalEnabled)
                return;
            // A null args array is replaced with an empty one before it reaches NLog.
            if (args == null)
            {
                args = new object[] { };
            }
            Default.Fatal(GetCallingMethodSignature() + "| " + message, args);
            // The user always receives Resources.DefaultError, whatever the logged message says.
            var userMessage = Resources.DefaultError;
            if (UserErrorMessage != null)
            {
                UserErrorMessage.Invoke(userMessage);
            }
        }

        public static void FatalException(Exception ex, string logMessage = "", string message = "", params object[] args)
        {
            if (!Default.IsFatalEnabled)
                return;
            if (args == null)
            {
                args = new object[] { };
            }
            Default.FatalException(GetCallingMethodSignature() + "| " + logMessage, ex);
            // An empty or whitespace message is replaced with Resources.DefaultFatalError before
            // subscribers see it.
            if (string.IsNullOrWhiteSpace(message))
            {
                message = Resources.DefaultFatalError;
            }
            if (UserErrorMessage != null)
            {
                UserErrorMessage.Invoke(message);
            }
        }

        public static void Exception(Exception ex, string logMessage = "", string userMessage = "", params object[] args)
        {
            if (!Default.IsErrorEnabled)
                return;

            // Unwraps nested reflection wrappers down to the first exception that is not a
            // TargetInvocationException, so the real cause is logged.
            while (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            // These exceptions are dropped unless Debug is enabled; when it is, they continue to
            // the Error path like any other.
            if ((ex is IDoNotLogException || ex is ThreadAbortException) && !Default.IsDebugEnabled)
                return;

            if (args == null)
            {
                args = new object[] { };
            }
            // A UserVisibleException is written only at Debug and raises no user event. When
            // reached from here, DebugException resolves its logger one frame deeper, so it logs
            // under the name of L itself.
            if (ex is UserVisibleException)
            {
                DebugException(ex);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(userMessage))
                {
                    userMessage = Resources.DefaultError;
                }

                // Subscribers are notified before the Error entry is written.
                if (UserErrorMessage != null)
                {
                    UserErrorMessage.Invoke(userMessage);
                }
                Default.LogException(LogLevel.Error, GetCallingMethodSignature() + "| " + logMessage, ex);
            }
        }

        /// <summary>
        /// Writes no "Class.Method| " prefix. logMessage is run through string.Format with args, so
        /// any placeholder needs a matching argument or a FormatException is thrown.
        /// </summary>
        public static void DebugException(Exception ex, string logMessage = "", params object[] args)
        {
            if (!Default.IsDebugEnabled)
                return;

            if (args == null)
            {
                args = new object[] { };
            }

            // These exception types are skipped even at Debug level.
            if (ex is UserMessageException || ex is ThreadAbortException)
                return;

            Default.LogException(LogLevel.Debug, string.Format(logMessage, args), ex);
        }

        /// <summary>
        /// Declares how calls of a method are to be logged: parameters names the arguments to
        /// write (comma-separated, empty for none), Debug puts the entries at Debug level.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, Inherited = false)]
        public class LogAttribute : Attribute
        {
            public LogAttribute(string parameters)
            {
                Parameters = parameters;
            }

            public string Parameters { get; private set; }

            public bool Debug { get; set; }
        }
    }
}
