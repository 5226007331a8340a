/*
 * Holds the user's settings as one shared instance: server addresses and ports, credentials,
 * language, the switch-on-disconnect policy and the active server. SwitchOnDisconnect, Language
 * and ActiveServerType notify listeners when their value changes and call Save unless Loading is
 * set. Language also raises LanguageChanged, again only when not loading. The other properties are
 * plain auto-properties with no notification or save.
 */
using System;
using System.Text;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    [PresentationModel]
	public class PmPreferences : PmPreferencesBase
    {
		#region Construction/Initialization
		#region Singleton Implementation
		private static PmPreferences _Default;
		public static PmPreferences Default
		{
			get
			{
				if (_Default == null)
				{
					throw new Exception("PmPreferences not initialized. Call Initialize() first.");
                }
				return _Default;
			}
		}
		public static void Initialize()
		{
			if (_Default!=null)
			{
				return;
			}
			_Default = new PmPreferences();
		}
		#endregion

		/// <summary>
		/// SwitchOnDisconnect and ActiveServerType go through their setters, so any change notifies
		/// and saves, since Loading is still false here. _Language is set directly, which skips
		/// notification, save and LanguageChanged.
		/// </summary>
		private PmPreferences()
        {
			SwitchOnDisconnect = true;
			ActiveServerType = ConnectionServerType.Primary;
			_Language= SupportedLanguage.English;
			DefaultPort = 4004;
        }
		#endregion

        #region Events
		public event EventHandler<EventArgs> LanguageChanged;

		#endregion

		#region Properties
	    public string PrimaryServer { get; set; }
        public string SecondaryServer { get; set; }

        public int PrimaryPort { get; set; }
        public int SecondaryPort { get; set; }

        public string AuthenticationToken { get; set; }
        public string AccountName { get; set; }
        public string DeviceId { get; set; }

		/// <summary>
		/// While true, changes to the three notifying properties still notify listeners but neither
		/// save nor raise LanguageChanged.
		/// </summary>
		public bool Loading { get; set; }
		
		private bool _SwitchOnDisconnect;
		public bool SwitchOnDisconnect
		{
			get
			{
				return _SwitchOnDisconnect;
			}
			set
			{
				if (_SwitchOnDisconnect!=value)
				{
					_SwitchOnDisconnect = value;
					NotifyPropertyChanged("SwitchOnDisconnect");
					if (!Loading)
					{
						Save();
					}
				}
			}
		}

		private SupportedLanguage _Language;
		public SupportedLanguage Language
		{
			get
			{
				return _Language;
			}
			set
			{
				if (_Language != value)
				{
					_Language=value;
					NotifyPropertyChanged("Language");
					if (!Loading)
					{
						Save();
						if (LanguageChanged != null)
						{
							LanguageChanged(this, EventArgs.Empty);
						}
					}
				}
			}
		}

		private ConnectionServerType _ActiveServerType;
		public ConnectionServerType ActiveServerType
		{
			get
			{
				return _ActiveServerType;
			}
			set
			{
				if (_ActiveServerType != value)
				{
					_ActiveServerType = value;
					NotifyPropertyChanged("ActiveServerType");
					if (!Loading)
					{
						Save();
					}
				}
			}
		}

		public int DefaultPort { get; private set; }
		#endregion

		#region Language methods

		/// <summary>
		/// Maps the language to a code; English and Serbian each get a fixed value, and any other
		/// value throws.
		/// </summary>
		public string GetSelectedLanguageCode()
		{
			switch (Language)
			{
				case SupportedLanguage.English:
					return string.Empty;
				case SupportedLanguage.Serbian:
					return "sr";
				default:
					throw new Exception("Unsupported language selected");
			}
		}

		#endregion


		/// <summary>
		/// The template is built first, with each line taking the next placeholder index from i,
		/// e.g. PrimaryServer = "{0}". The doubled braces become literal braces in that first pass,
		/// and the second Format fills them. Its arguments must stay in the same order as the
		/// lines.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();
			int i = 0;
			result.AppendLine(String.Format("PrimaryServer = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("SecondaryServer = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("PrimaryPort = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("SecondaryPort = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("SwitchOnDisconnect = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("ActiveServerType = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("AuthenticationToken = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("AccountName = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("Language = \"{{{0}}}\"", i++));
			result.AppendLine(String.Format("DefaultPort = \"{{{0}}}\"", i++));
			return String.Format(result.ToString(), PrimaryServer, SecondaryServer, PrimaryPort, SecondaryPort, SwitchOnDisconnect,
				ActiveServerType, AuthenticationToken, AccountName, Language,DefaultPort);
		}
	}
}
