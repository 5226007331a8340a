/*
 * Static hub through which presentation code asks subscribers to load, save or clear client cache,
 * configuration and context data. Each load, save and clear method raises its matching event, so
 * the actual work is done by whichever handlers are subscribed. Initialize must run once before
 * Default is used.
 */
using System;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmStorage
	{
		static private PmStorage _Default;
		static public PmStorage Default
		{
			get
			{
				if (_Default == null)
					throw new Exception("PmStorage not initialized. Call Initialize() first.");

				return _Default;
			}
		}

		/// <summary>
		/// Throws when called a second time.
		/// </summary>
		static public void Initialize()
		{
			PmLogger.Default.Log(typeof(PmStorage).Name, "Initialize");

			if (_Default != null)
				throw new Exception("PmStorage already initialized");

			_Default = new PmStorage();
		}

		private PmStorage()
		{

		}

		public delegate void SaveClientCacheRequestedEventHandler();
		public event SaveClientCacheRequestedEventHandler SaveClientCacheRequested;

		public delegate void SaveConfigurationDataRequestedEventHandler();
		public event SaveConfigurationDataRequestedEventHandler SaveConfigurationDataRequested;

		public delegate void SaveContextDataRequestedEventHandler();
		public event SaveContextDataRequestedEventHandler SaveContextDataRequested;

		public delegate void LoadClientCacheRequestedEventHandler();
		public event LoadClientCacheRequestedEventHandler LoadClientCacheRequested;

		public delegate void LoadConfigurationDataRequestedEventHandler();
		public event LoadConfigurationDataRequestedEventHandler LoadConfigurationDataRequested;

		public delegate void LoadContextDataRequestedEventHandler();
		public event LoadContextDataRequestedEventHandler LoadContextDataRequested;

		public delegate void ClearClientCacheRequestedEventHandler();
		public event ClearClientCacheRequestedEventHandler ClearClientCacheRequested;

		public delegate void ClearConfigurationDataRequestedEventHandler();
		public event ClearConfigurationDataRequestedEventHandler ClearConfigurationDataRequested;

		/// <summary>
		/// True only while LoadContextDataRequested handlers run, letting other code tell that a
		/// context load is in progress.
		/// </summary>
		public bool LoadingContextData { get; set; }

		private string TAG = typeof(PmStorage).Name;

		public void LoadConfigurationData()
		{
			PmLogger.Default.Log(TAG, "LoadConfigurationData");
			LoadConfigurationDataRequested();
		}

		/// <summary>
		/// Unlike the other loads, this one writes no log entry.
		/// </summary>
		public void LoadClientCache()
		{
			LoadClientCacheRequested();
		}

		public void LoadContextData()
		{
			PmLogger.Default.Log(TAG, "LoadContextData");

			LoadingContextData = true;
			// The finally block resets the flag even when a handler throws, so it cannot stay set
			// after a failed load.
			try
			{
				LoadContextDataRequested();
			}
			finally
			{
				LoadingContextData = false;
			}
		}

		/// <summary>
		/// Save and clear requests are internal, so only code in this assembly can trigger them,
		/// while loading is public.
		/// </summary>
		internal void SaveClientCache()
		{
			SaveClientCacheRequested();
		}

		internal void SaveConfigurationData()
		{
			SaveConfigurationDataRequested();
		}

		internal void SaveContextData()
		{
			SaveContextDataRequested();
		}

		internal void ClearClientCache()
		{
			ClearClientCacheRequested();
		}

		internal void ClearConfigurationData()
		{
			ClearConfigurationDataRequested();
		}
	}
}
