/*
 * Wraps NLog in a lazily created singleton that sends every message at Debug level or above to the
 * application log file. The first access to Instance builds a configuration with one file target
 * and one catch-all rule, installs it as NLog's global configuration, and then gets a logger named
 * "Main". The wrapper methods pass strings or exceptions to that logger, and FormatException turns
 * each exception into text first.
 */
using System;
using System.Text;
using System.Collections;

using NLog;
using NLog.Targets;
using NLog.Config;

namespace ClipMe.Common.Log
{
    internal class LogManager
    {
        private static LogManager _instance = null;

        private readonly Logger _logger;

        internal static LogManager Instance
        {
            get
            {
                // The instance is built on first access, so the NLog configuration is applied only
                // when something first logs.
                return _instance ?? (_instance = new LogManager());
            }
        }

        protected LogManager()
        {
            LoggingConfiguration configuration = new LoggingConfiguration();

            FileTarget fileTarget = new FileTarget();
            // With this off, the file is opened and closed on each write instead of being held
            // open between messages.
            fileTarget.KeepFileOpen = false;
            configuration.AddTarget("file", fileTarget);
            fileTarget.FileName = ApplicationManager.ApplicationLogFileName;
            // The colons in the time format are escaped with backslashes because a bare colon
            // inside the date renderer would start a new layout option.
            fileTarget.Layout = "[${level}] ${date:format=dd.MM.yyyy HH\\:mm\\:ss} => ${message}";

            // "*" matches every logger name, and with a Debug minimum any Trace message is
            // dropped.
            LoggingRule fileLogRule = new LoggingRule("*", LogLevel.Debug, fileTarget);
            configuration.LoggingRules.Add(fileLogRule);

            // This replaces NLog's process-wide configuration, and it must happen before GetLogger
            // so that "Main" uses this rule.
            NLog.LogManager.Configuration = configuration;

            _logger = NLog.LogManager.GetLogger("Main");
        }

        internal void Test()
        {
            // Only five of these six lines reach the file, because the Trace message is below the
            // Debug minimum.
            _logger.Trace("trace log message");
            _logger.Debug("debug log message");
            _logger.Info("info log message");
            _logger.Warn("warn log message");
            _logger.Error("error log message");
            _logger.Fatal("fatal log message");
        }

        internal void Warning(string message)
        {
            _logger.Warn(message);
        }

        internal void Info(string message)
        {
            _logger.Info(message);
        }

        internal void WarningException(Exception exception)
        {
            _logger.Warn(FormatException(exception));
        }

        internal void FatalException(Exception exception)
        {
            _logger.Fatal(FormatException(exception));
        }

        internal void ErrorException(Exception exception)
        {
            _logger.Error(FormatException(exception));
        }

        /// <summary>
        /// formats the given exception to a string
        /// </summary>
        public static string FormatException(Exception exception)
        {
            StringBuilder dataRows = new StringBuilder();
            // Each key and value pair in Exception.Data becomes one line of text.
            foreach (DictionaryEntry row in exception.Data)
            {
                dataRows.AppendLine(String.Format("{0}:   {1}", row.Key, row.Value));
            }

            string exceptionTextLayout =
                "{0}" + Environment.NewLine +
                "{1}" + Environment.NewLine +
                "{2}" + Environment.NewLine +
                "{3}" + Environment.NewLine +
                "{4}" + Environment.NewLine +
                "{5}" + Environment.NewLine;

            // The result has six lines, in order: message, type, stack trace, source, target site,
            // then the data rows or "No Data provided". Any null property, such as the stack trace
            // of an exception that was never thrown, formats as an empty line.
            return String.Format(exceptionTextLayout,
                                  exception.Message,
                                  exception.GetType(),
                                  exception.StackTrace,
                                  exception.Source,
                                  exception.TargetSite,
                                  dataRows.Length > 0 ? dataRows.ToString() : "No Data provided");
        }
    }
}
