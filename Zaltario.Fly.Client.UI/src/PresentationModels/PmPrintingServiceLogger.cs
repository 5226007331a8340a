/*
 * Logger handed to the printing service that forwards every entry to the one handler given at
 * Initialize, with the application prefix joined onto the tag. Default throws until Initialize has
 * run, and Initialize throws when run again.
 */
using System;
using Zaltario.Fly.Client.PrintingService;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmPrintingServiceLogger : IPrintingServiceLogger
	{
		#region Singleton Pattern

		private static PmPrintingServiceLogger _Default;
		public static PmPrintingServiceLogger Default
		{
			get
			{
				if (_Default == null)
					throw new Exception($"{nameof(PmPrintingServiceLogger)} not initialized. Call {nameof(Initialize)}() first.");

				return _Default;
			}
		}

		public static void Initialize(string applicationPrefix, LogRequestedEventHandler logHandler)
		{
			if (_Default != null)
				throw new Exception("Logger already initialized");

			_Default = new PmPrintingServiceLogger(applicationPrefix, logHandler);
		}

		#endregion

		public delegate void LogRequestedEventHandler(string tag, string message, Exception e);
		public event LogRequestedEventHandler LogRequested;

		private string _ApplicationPrefix;
		private static string TAG = typeof(PmPrintingServiceLogger).Name;

		private PmPrintingServiceLogger(string applicationPrefix, LogRequestedEventHandler logHandler)
		{
			// Subscribed before the first Log call so the handler receives the initialization
			// message below.
			LogRequested += logHandler;
			_ApplicationPrefix = applicationPrefix;
			Log(TAG, $"Logger initialized {applicationPrefix}");
		}

		public void Log(string tag, string message)
		{
			Log(tag, message, null);
		}

		public void Log(string tag, string message, Exception e)
		{
			// Tags become prefix/tag, e.g. prefix "App" and tag "Print" give "App/Print"; the
			// two-argument overload passes a null exception.
			LogRequested($"{_ApplicationPrefix}/{tag}", message, e);
		}
	}
}
