/*
 * Process-wide preferences object: paired accounts, the current account, server type, language,
 * default port and screen ratios. Initialize must run once before Default is read; Default throws
 * before that, and a second Initialize throws. SetCurrentAccount points ServerProxy at the chosen
 * account's primary server when the proxy exists and then raises CurrentAccountChanged. AddAccount
 * and RemoveAccount raise AccountsChanged, and removing the current account when no other remains
 * raises ShowPairing instead of choosing a new one. ToString lists the scalar settings only.
 */
using System;
using System.Collections.Generic;
using System.Text;


using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmPreferences :	PmPreferencesBase
	{
		public delegate void CurrentAccountChangedEventHandler();

		public delegate void AccountsChangedEventHandler();

		public delegate void ShowPairingEventHandler();

		public event CurrentAccountChangedEventHandler CurrentAccountChanged;

		public event AccountsChangedEventHandler AccountsChanged;

		public event ShowPairingEventHandler ShowPairing;

		public class AnalyticsAccount
		{
			public AnalyticsAccount()
			{
				// Both ports start at 4008, the same value the constructor gives DefaultPort.
				PrimaryPort = 4008;
				SecondaryPort = 4008;
			}

			public string PrimaryServer { get; set; }
			public string SecondaryServer { get; set; }
			public int PrimaryPort { get; set; }
			public int SecondaryPort { get; set; }

			public string AuthenticationToken { get; set; }

			public string AccountName { get; set; }

			public string EstablishmentName { get; set; }
		}

		public List<AnalyticsAccount> Accounts { get; set; }

		public bool SwitchOnDisconnect { get; set; }

		private AnalyticsAccount _CurrentAccount;
		public AnalyticsAccount CurrentAccount { get { return _CurrentAccount; } }

		static PmPreferences _Default;
		public static PmPreferences Default
		{
			get
			{
				if (_Default == null)
					throw new Exception("PmPreferences not initialized. Call Initialize() first.");
				else
					return _Default;
			}
		}

		public static void Initialize()
		{
			if (_Default != null)
				throw new Exception("PmPreferences already initialized");

			_Default = new PmPreferences();
		}
        
	    public ConnectionServerType ActiveServerType { get; set; }

        public SupportedLanguage Language { get; set; }

		private PmPreferences()
		{
			Accounts = new List<AnalyticsAccount>();
			SwitchOnDisconnect = false;
			ActiveServerType = ConnectionServerType.Primary;
            Language = SupportedLanguage.Serbian;
			DefaultPort = 4008;
		}

		public int DefaultPort { get; private set; }

		/// <summary>
		/// An empty list, an index of Accounts.Count or more, or the account that is already
		/// current returns without raising any event. Only the primary server and port are sent to
		/// the proxy.
		/// </summary>
		public void SetCurrentAccount(int accountIndex)
		{
			if (Accounts.Count == 0)
				return;

			if (Accounts.Count <= accountIndex)
				return;

			if (Accounts[accountIndex] == _CurrentAccount)
				return;

			_CurrentAccount = Accounts[accountIndex];

			if (ServerProxy.IsInitialized)
				ServerProxy.Default.SetServerAddress(_CurrentAccount.PrimaryServer, _CurrentAccount.PrimaryPort);

			// Listeners are told after the server address changes, so a handler that reloads
			// reaches the new account's server.
			if (CurrentAccountChanged != null)
				CurrentAccountChanged.Invoke();
		}

		/// <summary>
		/// The added account always becomes current, so CurrentAccountChanged is raised before
		/// AccountsChanged. IndexOf returns the first match, so an object that is already in the
		/// list selects its earlier position.
		/// </summary>
		public void AddAccount(AnalyticsAccount acc)
		{
			Accounts.Add(acc);
			int i = Accounts.IndexOf(acc);
			SetCurrentAccount(i);
			if (AccountsChanged != null)
				AccountsChanged.Invoke();
		}

		/// <summary>
		/// Save runs and AccountsChanged fires before a new current account is chosen. Example:
		/// with A, B, C and B current, removing index 1 leaves A, C and makes A current.
		/// </summary>
		public void RemoveAccount(int accountIndex)
		{
			AnalyticsAccount accountToRemove = Accounts[accountIndex];
			Accounts.Remove(accountToRemove);
			Save();
			if (AccountsChanged != null)
				AccountsChanged.Invoke();
			if (_CurrentAccount == accountToRemove)
			{
				if (Accounts.Count == 0)
				{
					if (ShowPairing != null)
						ShowPairing.Invoke();
				}
				else
				{
					SetCurrentAccount(0);
				}
			}
		}

		/// <summary>
		/// Removes whichever account is current, found by reference in Accounts.
		/// </summary>
		public void RemoveAccount()
		{
			RemoveAccount(Accounts.IndexOf(CurrentAccount));
		}

        public float OrdersScreenRatioPortrait { get; set; }
        public float SubgroupsScreenRatioPortrait { get; set; }
        public float OrdersScreenRatioLandscape { get; set; }
        public float SubgroupsScreenRatioLandscape { get; set; }

		/// <summary>
		/// The placeholders {0} to {3} are numbered by idx and then filled in order, so the output
		/// has lines such as SwitchOnDisconnect = "False"; accounts and screen ratios are not
		/// included.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			int idx = 0;
			sb.AppendLine("SwitchOnDisconnect = \"{" + (idx++) + "}\"");
			sb.AppendLine("ActiveServerType = \"{" + (idx++) + "}\"");
            sb.AppendLine("Language = \"{" + (idx++) + "}\"");
			sb.AppendLine("DefaultPort = \"{" + (idx++) + "}\"");

			return string.Format(sb.ToString(),
				SwitchOnDisconnect,
				ActiveServerType,
                Language,
				DefaultPort);
		}

	}
}
