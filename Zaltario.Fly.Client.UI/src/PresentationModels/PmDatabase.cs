/*
 * Holds the app's single ZaltarioFlyDatabase behind a static Default that exists only after
 * Initialize.
 */
using System;
using Zaltario.Fly.Client.Persistence.SQLite;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	/// <summary>
	/// Singleton owning the one ZaltarioFlyDatabase opened at the path passed to Initialize.
	/// </summary>
	public class PmDatabase
	{
		static private PmDatabase _Default;
		static public PmDatabase Default
		{
			get
			{
				if (_Default == null)
					throw new Exception("PmDatabase not initialized. Call Initialize() first.");

				return _Default;
			}
		}

		/// <summary>
		/// Must run once before any Default access; a second call throws, and Default throws until
		/// it has run.
		/// </summary>
		static public void Initialize(string databasePath)
		{
			PmLogger.Default.Log(typeof(PmDatabase).Name, "Initialize");

			if (_Default != null)
				throw new Exception("PmDatabase already initialized");

			_Default = new PmDatabase(databasePath);
		}

		/// <summary>
		/// Private, so instances come only from Initialize.
		/// </summary>
		private PmDatabase(string databasePath)
		{
			Db = new ZaltarioFlyDatabase(databasePath);
		}

		public ZaltarioFlyDatabase Db { get; private set; }
	}
}
