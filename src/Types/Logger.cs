/*
 * Routes installer log messages to a web service. Each message that passes the ReportLevel filter
 * becomes an ApplicationEvent stored on the shared InstallerData instance, and then the web
 * service helper is asked to report feedback. Logger is a singleton created by Initialize and
 * reached through Instance. UnhandledException is a serializable record of an exception's message,
 * stack trace and local time.
 */
using System;
using System.Reflection;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.WebService;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Types
{
    internal class Logger : IDisposable
    {
        private readonly WebServiceHelper webService;

        private Logger()
        {
            Level = LogLevel.Warning;
            ReportLevel = LogLevel.Error;

            webService = new WebServiceHelper();

            Instance = this;
        }

        public LogLevel Level { get; set; }
        public LogLevel ReportLevel { get; set; }

        /// <summary>
        /// Only the constructor sets this, so it stays null until Initialize runs.
        /// </summary>
        public static Logger Instance { get; private set; }

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion

        public static void Initialize()
        {
            Instance = new Logger();
        }

        public void Log(string text, EventCode code, LogLevel level)
        {
            // Messages whose level compares below ReportLevel are dropped here, before any
            // mapping.
            if (ReportLevel > level)
                return;
            ApplicationEventLevel eventLogLevel;
            switch (level)
            {
                case LogLevel.Audit:
                    eventLogLevel = ApplicationEventLevel.Audit;
                    break;
                case LogLevel.Information:
                    eventLogLevel = ApplicationEventLevel.Information;
                    break;
                case LogLevel.Warning:
                    eventLogLevel = ApplicationEventLevel.Warning;
                    break;
                case LogLevel.Error:
                    eventLogLevel = ApplicationEventLevel.Error;
                    break;
                case LogLevel.Critical:
                    eventLogLevel = ApplicationEventLevel.Critical;
                    break;
                // Levels outside the five named ones are sent as Information.
                default:
                    eventLogLevel = ApplicationEventLevel.Information;
                    break;
            }
            ReportEvent(text, code, eventLogLevel);
        }

        public void LogAudit(string text, EventCode code)
        {
            // Each level-specific method applies the same ReportLevel check as Log, against its
            // own fixed level.
            if (ReportLevel <= LogLevel.Audit)
                ReportEvent(text, code, ApplicationEventLevel.Audit);
        }

        public void LogAudit(string text, string module, EventCode code)
        {
            // The module overloads only prefix the text: module "Setup" and text "failed" report
            // "Setup: failed".
            LogAudit(module + ": " + text, code);
        }

        public void LogInformation(string text, EventCode code)
        {
            if (ReportLevel <= LogLevel.Information)
                ReportEvent(text, code, ApplicationEventLevel.Information);
        }

        public void LogInformation(string text, string module, EventCode code)
        {
            LogInformation(module + ": " + text, code);
        }

        public void LogWarning(string text, EventCode code)
        {
            if (ReportLevel <= LogLevel.Warning)
                ReportEvent(text, code, ApplicationEventLevel.Warning);
        }

        public void LogWarning(string text, string module, EventCode code)
        {
            LogWarning(module + ": " + text, code);
        }

        public void LogError(string text, EventCode code)
        {
            if (ReportLevel <= LogLevel.Error)
                ReportEvent(text, code, ApplicationEventLevel.Error);
        }

        public void LogError(string text, string module, EventCode code)
        {
            LogError(module + ": " + text, code);
        }

        public void LogCritical(string text, EventCode code)
        {
            if (ReportLevel <= LogLevel.Critical)
                ReportEvent(text, code, ApplicationEventLevel.Critical);
        }

        public void LogCritical(string text, string module, EventCode code)
        {
            LogCritical(module + ": " + text, code);
        }

        //Webservice
        public void ReportEvent(string text, EventCode code, ApplicationEventLevel level)
        {
            // ReportFeedback takes no event, so the event is handed over through
            // InstallerData.Instance and must be set before the call. The version comes from the
            // entry assembly, and the title is the code's enum name.
            InstallerData.Instance.ApplicationEvent = new ApplicationEvent
            {
                ApplicationName = "Jalnelin Server Trial Installer",
                ApplicationVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(),
                EventCode = (int) code,
                EventDescription = text,
                EventLevel = level,
                EventTitle = code.ToString()
            };
            webService.ReportFeedback();
        }
    }

    /// <summary>
    /// Keeps an exception's message and stack trace as strings, so they can be serialized without
    /// the exception object.
    /// </summary>
    [Serializable]
    internal class UnhandledException
    {
        /// <summary>
        /// The parameterless constructor lets a serializer create instances and fill the properties
        /// afterwards.
        /// </summary>
        public UnhandledException()
        {
        }

        public UnhandledException(Exception exception)
        {
            // TimeStamp is local time, taken when this record is built rather than when the
            // exception was thrown.
            TimeStamp = DateTime.Now;
            Message = exception.Message;
            StackTrace = exception.StackTrace;
        }

        public DateTime TimeStamp { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }

        /// <summary>
        /// The explicit cast just calls the constructor, so (UnhandledException)ex equals new
        /// UnhandledException(ex).
        /// </summary>
        public static explicit operator UnhandledException(Exception exception)
        {
            return new UnhandledException(exception);
        }

        public override string ToString()
        {
            return Message + Environment.NewLine + StackTrace;
        }
    }
}
