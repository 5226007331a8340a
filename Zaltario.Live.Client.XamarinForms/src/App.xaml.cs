/*
 * Starts the Xamarin.Forms app: the constructor calls EngageEnterprise, which runs Init after the
 * permission check and then picks the first page. Init sets up logging, preferences, strings, app
 * identity and the application view, and wires the preference load and save requests to handlers
 * that copy each setting to or from Application.Current.Properties as a string. GetMainPage uses
 * the stored authentication token to choose between the start page and the shared navigation page.
 * Sleep and resume are broadcast through MessagingCenter, and a converter that negates booleans is
 * provided for bindings.
 */
using ApplicationUI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
	public partial class App : Application
	{
		/// <summary>
		/// Holds the text of the last exception passed to XamarinLogger and stays null until one
		/// arrives.
		/// </summary>
		private static string _Error;

		/// <summary>
		/// Returns true without awaiting anything, so EngageEnterprise always takes the Init
		/// branch.
		/// </summary>
		private async Task<bool> CheckPermissions()
		{
			return true;
		}

		public App()
		{
			InitializeComponent();
			EngageEnterprise();
		}

		/// <summary>
		/// The awaited task is already complete, so the continuation runs synchronously and
		/// MainPage is set before the constructor returns.
		/// </summary>
		public async void EngageEnterprise()
		{
			if (await CheckPermissions())
			{
				Init();

				// Runs after Init has loaded preferences, because GetMainPage reads the loaded
				// authentication token.
				MainPage = GetMainPage();

			}
			else
				Device.BeginInvokeOnMainThread(()=>DependencyService.Get<ICloseApplication>().CloseApplication());
		}

		private void Init()
		{
			try
			{
				// Routes every log call to XamarinLogger, which keeps only the exception text.
				PmLogger.Initialize("Zaltario.Live", (tag, message, e) => XamarinLogger(tag,message,e));

				PmPreferences.Initialize();
				PmStrings.Initialize();

				// The handlers are attached before the Load call below, so a load or save request
				// raised during that call reaches them.
				PmPreferences.Default.LoadRequested += Preferences_LoadRequested;
				PmPreferences.Default.SaveRequested += Preferences_SaveRequested;

				((PmPreferencesBase)PmPreferences.Default).Load();

				IPackageInfoProvider packageInfoProvider = DependencyService.Get<IPackageInfoProvider>();
				PmApplication.Initialize(DependencyService.Get<IDeviceIdProvider>(), packageInfoProvider.GetVersionNumber(), packageInfoProvider.GetBuildNumber());

				if (!ApplicationView.Initilized)
				{
					// The Initilized check keeps a second App instance from initialising the view
					// again.
					ApplicationView.Init();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Every value is stored as a string. Enums are stored as their int value, so a language
		/// with value 2 is saved as "2". The switch flag is saved as "True" or "False", which
		/// bool.Parse reads back.
		/// </summary>
		private void Preferences_SaveRequested()
		{
			Application.Current.Properties["primaryServerName"] = PmPreferences.Default.PrimaryServer;
			Application.Current.Properties["primaryPort"] = PmPreferences.Default.PrimaryPort.ToString();
			Application.Current.Properties["secondaryServerName"] = PmPreferences.Default.SecondaryServer;
			Application.Current.Properties["secondaryPort"] = PmPreferences.Default.SecondaryPort.ToString();
			Application.Current.Properties["switchOnDisconnect"] = PmPreferences.Default.SwitchOnDisconnect.ToString();
			Application.Current.Properties["activeServerType"] = ((int)PmPreferences.Default.ActiveServerType).ToString();
			Application.Current.Properties["authenticationToken"] = PmPreferences.Default.AuthenticationToken;
			Application.Current.Properties["accountName"] = PmPreferences.Default.AccountName;
			Application.Current.Properties["language"] = ((int)PmPreferences.Default.Language).ToString();
			Application.Current.Properties["deviceId"] = PmPreferences.Default.DeviceId;

			
				// Blocks until the properties are written, so the save is finished when this
				// handler returns.
				Task.Run(async () => await Application.Current.SavePropertiesAsync()).Wait();
			
		}

		/// <summary>
		/// Only keys that are present are applied, and a missing key leaves the current value
		/// unchanged. Int32.Parse and bool.Parse throw on text they cannot read.
		/// </summary>
		private void Preferences_LoadRequested()
		{
			PmPreferences.Default.Loading = true;

			if (Application.Current.Properties.ContainsKey("primaryServerName"))
			{
				PmPreferences.Default.PrimaryServer = Application.Current.Properties["primaryServerName"] as string;
			}

			if (Application.Current.Properties.ContainsKey("primaryPort"))
			{
				string val = Application.Current.Properties["primaryPort"] as string;
				PmPreferences.Default.PrimaryPort = Int32.Parse(val);
			}


			if (Application.Current.Properties.ContainsKey("secondaryServerName"))
			{
				PmPreferences.Default.SecondaryServer = Application.Current.Properties["secondaryServerName"] as string;
			}

			if (Application.Current.Properties.ContainsKey("secondaryPort"))
			{
				string val = Application.Current.Properties["secondaryPort"] as string;
				PmPreferences.Default.SecondaryPort = Int32.Parse(val);
			}

			if (Application.Current.Properties.ContainsKey("switchOnDisconnect"))
			{
				string val = Application.Current.Properties["switchOnDisconnect"] as string;
				PmPreferences.Default.SwitchOnDisconnect = bool.Parse(val);
			}

			if (Application.Current.Properties.ContainsKey("authenticationToken"))
			{
				PmPreferences.Default.AuthenticationToken = Application.Current.Properties["authenticationToken"] as string;
			}

			if (Application.Current.Properties.ContainsKey("accountName"))
			{
				PmPreferences.Default.AccountName = Application.Current.Properties["accountName"] as string;
			}

			if (Application.Current.Properties.ContainsKey("deviceId"))
			{
				PmPreferences.Default.DeviceId = Application.Current.Properties["deviceId"] as string;
			}

			if (Application.Current.Properties.ContainsKey("language"))
			{
				string val = Application.Current.Properties["language"] as string;
				// The cast does not check that the number is a defined SupportedLanguage member.
				PmPreferences.Default.Language = (SupportedLanguage)Int32.Parse(val);
			}

			if (Application.Current.Properties.ContainsKey("activeServerType"))
			{
				string val = Application.Current.Properties["activeServerType"] as string;
				PmPreferences.Default.ActiveServerType = (ConnectionServerType)Int32.Parse(val);
			}

			PmPreferences.Default.Loading = false;
		}

		public static Page GetMainPage()
		{
			// A missing or empty token sends the user to StartPage.
			if (string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken))
			{
				return new StartPage();
			}
			else
			{
				MainNavigationPage.ResetMainNavigationPage();
				return MainNavigationPage.Default;
			}
		}

		/// <summary>
		/// Matches the callback shape given to PmLogger.Initialize. The tag and message are
		/// ignored.
		/// </summary>
		public static void XamarinLogger (string tag, string message, Exception e)
		{
			if (e!=null)
				_Error = e.ToString();
		}

		#region SerializableStringDictionary

		/// <summary>
		/// Uses a binary format of an Int32 count followed by that many key and value pairs, each
		/// written as a length-prefixed string.
		/// </summary>
		class SerializableStringDictionary
		{
			private Dictionary<string, string> _Dict;
			public SerializableStringDictionary()
			{
				_Dict = new Dictionary<string, string>();
			}

			public void Serialize(Stream stream)
			{
				// Disposing the BinaryWriter also closes the stream passed in.
				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					writer.Write(_Dict.Count);
					foreach (KeyValuePair<string, string> keyValuePair in _Dict)
					{
						// A null key or value is written as an empty string, so it reads back as
						// "" rather than null.
						writer.Write(keyValuePair.Key ?? "");
						writer.Write(keyValuePair.Value ?? "");
					}

					stream.Flush();
				}
			}

			public void Deserialize(Stream stream)
			{
				// Clearing first makes the dictionary hold only the stream's entries. If a key is
				// repeated, the later value wins.
				_Dict.Clear();
				using (BinaryReader reader = new BinaryReader(stream))
				{
					int count = reader.ReadInt32();
					for (int index = 0; index < count; index++)
					{
						string key = reader.ReadString();
						string value = reader.ReadString();
						_Dict[key] = value;
					}
				}
			}

			/// <summary>
			/// The getter returns null for an unknown name instead of throwing.
			/// </summary>
			public string this[string name]
			{
				get
				{
					string value;
					_Dict.TryGetValue(name, out value);
					return value;
				}
				set { _Dict[name] = value; }
			}
		}

		#endregion

		protected override void OnStart()
		{
			base.OnStart();
		}

		protected override void OnSleep()
		{
			// Subscribers to "OnSleep" receive this App instance as the sender.
			MessagingCenter.Send(this, "OnSleep");
			base.OnSleep();
		}

		protected override void OnResume()
		{
			MessagingCenter.Send(this, "OnResume");
			base.OnResume();
		}
	}

	public class BooleanNegationConverter : IValueConverter
	{

		/// <summary>
		/// Throws if the value is not a bool.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// value can be cast to bool, isVisible is a bool
			return !(bool)value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Negates as well, so a two-way binding round-trips the original value.
			return !(bool)value;
		}
	}
}
