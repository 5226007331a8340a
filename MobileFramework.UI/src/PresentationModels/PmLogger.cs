using System;
using System.Collections.Generic;
using System.Text;

namespace MobileFramework.UI.PresentationModels
{
    /// <summary>
    /// Process-wide log hook; Default throws until Initialize has run.
    /// </summary>
    public class PmLogger
    {
        private string _ApplicationPrefix;
        private readonly StringBuilder _Lines = new StringBuilder();
        private static PmLogger _Default;
        private static string TAG = typeof(PmLogger).Name;
        public delegate void LogRequestedEventHandler(string tag, string message, Exception e);

        public event LogRequestedEventHandler LogRequested;

        public delegate void SendLogEmailRequestedEventHandler(string to, string subject, string body);

        /// <summary>
        /// The host sends the report (an e-mail app on a device).
        /// </summary>
        public event SendLogEmailRequestedEventHandler SendLogEmailRequested;

        /// <summary>
        /// What a log report tells of the device it comes from.
        /// </summary>
        public static Dictionary<string, string> WpcEnvironmentProperties
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "OS", Environment.OSVersion.ToString() },
                    { "Runtime", Environment.Version.ToString() },
                    { "Time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                };
            }
        }

        public static PmLogger Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("MobileFramework.UI.Logger not initialized. Call Initialize() first.");
                }

                return _Default;
            }
        }

        public static void Initialize(string applicationPrefix, LogRequestedEventHandler logHandler)
        {
            // Later calls are ignored, so the first prefix and handler stay in place.
            if (_Default != null) return;

            _Default = new PmLogger(applicationPrefix, logHandler);
        }

        private PmLogger(string applicationPrefix, LogRequestedEventHandler logHandler)
        {
            if (logHandler == null)
            {
                throw new Exception("Log handler must be specified.");
            }

            LogRequested += logHandler;

            _ApplicationPrefix = applicationPrefix;
            // Logs right away, so the handler receives a message during Initialize.
            Log(TAG, "PmLogger initialized");
        }

        /// <summary>
        /// Hands a log report (the user's note, the properties, then the app's log) to the host to
        /// send.
        /// </summary>
        public void SendLogEmail(string to, string subject, string note, Dictionary<string, string> properties)
        {
            var body = new StringBuilder(note ?? string.Empty).AppendLine();
            foreach (var property in properties)
                body.Append(property.Key).Append(": ").AppendLine(property.Value);
            Log(TAG, "Sending the log to " + to + ": " + subject);
            lock (_Lines)
                body.AppendLine().Append(_Lines);
            SendLogEmailRequested?.Invoke(to, subject, body.ToString());
        }

        public void Log(string tag, string message)
        {
            Log(tag, message, null);
        }

        public void Log(string tag, string message, Exception e)
        {
            // Tags are prefixed, so "App" and "Foo" give "App/Foo". The app's log keeps about the last
            // megabyte of lines for a report.
            lock (_Lines)
            {
                if (_Lines.Length > 1 << 20)
                    _Lines.Remove(0, _Lines.Length / 2);
                _Lines.AppendFormat("{0:u} {1}/{2}: {3}{4}\n", DateTime.UtcNow, _ApplicationPrefix, tag, message, e == null ? "" : "\n" + e);
            }
            LogRequested(string.Format("{0}/{1}", _ApplicationPrefix, tag), message, e);
        }
    }
}
