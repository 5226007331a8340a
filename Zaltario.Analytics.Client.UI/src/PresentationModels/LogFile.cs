using System;
using System.IO;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// The app's log: every PmLogger line, appended to log.txt in the app's Personal folder. Sending
    /// it writes a report (app, description, log) beside it, as no destination for it is known.
    /// </summary>
    public class LogFile
    {
        private readonly object _Lock = new object();

        public LogFile()
        {
            Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "log.txt");
            PmLogger.Default.LogRequested += (tag, message, e) =>
            {
                lock (_Lock)
                {
                    File.AppendAllText(Path, string.Format("{0:u} {1}: {2}{3}\n", DateTime.UtcNow, tag, message, e == null ? "" : "\n" + e));
                }
            };
        }

        public string Path { get; private set; }

        /// <summary>
        /// Returns the report's path.
        /// </summary>
        public string SendLog(string applicationInfo, string description)
        {
            var report = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), string.Format("log-report-{0:yyyyMMdd-HHmmss}.txt", DateTime.UtcNow));
            lock (_Lock)
            {
                File.WriteAllText(report, applicationInfo + "\n" + description + "\n\n" + (File.Exists(Path) ? File.ReadAllText(Path) : ""));
            }
            return report;
        }
    }
}
