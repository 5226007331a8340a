/*
 * Links PmPreferences.Default to Android storage through one instance kept in a static field.
 * Simple settings live in the default SharedPreferences as a boolean and two integers written as
 * strings. The account list goes to and comes from an XML file in the Personal folder. The model's
 * SaveRequested and LoadRequested events drive the two directions, and any change to the shared
 * preferences triggers a full reload through PmPreferences.Default.Load. Initialize must run once
 * before Default is read; each throws when called in the wrong order.
 */
using System;
using Android.Content;
using System.Xml.Linq;
using System.Text;
using Android.Preferences;
using System.IO;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{   
    public class PreferencesView : Java.Lang.Object, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        #region Static
        private const string ANALYTICS_ACCOUNTS_FILE_NAME = "AnalyticsAccounts.xml";
        private ISharedPreferences _Preferences;
        private static PreferencesView _Default;

        public static PreferencesView Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("PreferencesView not initialized.");
                }
                return _Default;
            }
        }
        #endregion

        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java object; it sets no fields,
        /// so _Preferences stays null in such an instance.
        /// </summary>
        public PreferencesView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(handle, transfer)
        {

        }

        public static void Initialize(Context context)
        {
            if (_Default != null)
            {
                throw new Exception("PreferencesView already initialized");
            }
            _Default = new PreferencesView(context);
        }

        private PreferencesView(Context context)
        {
            _Preferences = PreferenceManager.GetDefaultSharedPreferences(context);

            // Android defaults from Resource.Xml.preferences are applied only when nothing is
            // stored at all, so stored values are not overwritten here.
            if (_Preferences.All.Values.Count == 0)
            {
                PreferenceManager.SetDefaultValues(context, Resource.Xml.preferences, false);
            }

            _Preferences.RegisterOnSharedPreferenceChangeListener(this);

            PmPreferences.Default.LoadRequested += Preferences_LoadRequested;
            PmPreferences.Default.SaveRequested += Preferences_SaveRequested;
            
            // Both handlers are attached before Load, so a LoadRequested raised by that call
            // already reaches Preferences_LoadRequested.
            PmPreferences.Default.Load();
        }

        /// <summary>
        /// Any key change reloads every setting and the accounts; the Commit in
        /// Preferences_SaveRequested also lands here for each key whose stored value changed.
        /// </summary>
        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            PmPreferences.Default.Load();
        }

        void Preferences_SaveRequested()
        {
            // The whole file is rebuilt on each save: one accountDetails element per account under
            // the accounts root, each with seven named children that Preferences_LoadRequested
            // reads back by name.
            XDocument xAccounts = new XDocument(
                new XDeclaration("1.0", Encoding.UTF8.HeaderName, string.Empty),
                new XComment("Analytics accounts"),
                new XElement("accounts"));

            foreach (PmPreferences.AnalyticsAccount account in PmPreferences.Default.Accounts)
            {
                ((XElement)xAccounts.Root).Add(
                    new XElement("accountDetails",
                        new XElement("establishmentName", account.EstablishmentName),
                        new XElement("primaryServer", account.PrimaryServer),
                        new XElement("primaryPort", account.PrimaryPort),
                        new XElement("secondaryServer", account.SecondaryServer),
                        new XElement("secondaryPort", account.SecondaryPort),
                        new XElement("authenticationToken", account.AuthenticationToken),
                        new XElement("accountName", account.AccountName)
                        ));
            }

            string platformPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string accountsFileName = Path.Combine(platformPath, ANALYTICS_ACCOUNTS_FILE_NAME);

            xAccounts.Save(accountsFileName);

            ISharedPreferencesEditor spe = _Preferences.Edit();

            spe.PutBoolean("switchOnDisconnect", PmPreferences.Default.SwitchOnDisconnect);
            // Enum values are stored as their integer in string form, e.g. a Language with value 1
            // becomes "1"; Preferences_LoadRequested parses them back with Int32.Parse, so both
            // sides must keep this format.
            spe.PutString("activeServerType", ((int)PmPreferences.Default.ActiveServerType).ToString());
            spe.PutString("language", ((int)PmPreferences.Default.Language).ToString());

            spe.Commit();
        }

        void Preferences_LoadRequested()
        {
            PmPreferences p = PmPreferences.Default;

            // Missing keys fall back to false, "0" and "1"; a stored string that is not a whole
            // number makes Int32.Parse throw, and the enum casts accept any integer.
            p.SwitchOnDisconnect = _Preferences.GetBoolean("switchOnDisconnect", false);
            p.ActiveServerType = (ConnectionServerType)Int32.Parse(_Preferences.GetString("activeServerType", "0"));
            p.Language = (SupportedLanguage)Int32.Parse(_Preferences.GetString("language", "1"));

            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string accountsFileName = Path.Combine(path, ANALYTICS_ACCOUNTS_FILE_NAME);

            // Accounts are cleared before reading, so a missing file leaves the list empty and
            // SetCurrentAccount is not called. The account that was current stays current.
            int currentAccount = PmPreferences.Default.Accounts.IndexOf(PmPreferences.Default.CurrentAccount);
            // The current account's index is taken before Clear, because afterwards IndexOf could
            // no longer find it; -1 means the current account was not in the list.
            PmPreferences.Default.Accounts.Clear();

            // Example: with the second of three accounts current, currentAccount is 1 and
            // SetCurrentAccount(1) follows the read, while -1 becomes 0 through Math.Max.
            if (File.Exists(accountsFileName))
            {
                var xml = XDocument.Load(accountsFileName);

                foreach (XElement xAccount in xml.Element("accounts").Elements())
                {
                    PmPreferences.AnalyticsAccount account = new PmPreferences.AnalyticsAccount();

                    // Children are matched by name, so their order does not matter, unknown names
                    // are skipped and a repeated name keeps its last value.
                    foreach (XElement e in xAccount.Elements())
                    {
                        if (e.Name.LocalName == "establishmentName")
                        {
                            account.EstablishmentName = e.Value;
                        }
                        if (e.Name.LocalName == "primaryServer")
                        {
                            account.PrimaryServer = e.Value;
                        }
                        // An empty or absent port element leaves the port at whatever a new
                        // AnalyticsAccount holds; a non-numeric value makes int.Parse throw.
                        if (e.Name.LocalName == "primaryPort" && !string.IsNullOrEmpty(e.Value))
                        {
                            account.PrimaryPort = int.Parse(e.Value);
                        }
                        if (e.Name.LocalName == "secondaryServer")
                        {
                            account.SecondaryServer = e.Value;
                        }
                        if (e.Name.LocalName == "secondaryPort" && !string.IsNullOrEmpty(e.Value))
                        {
                            account.SecondaryPort = int.Parse(e.Value);
                        }
                        if (e.Name.LocalName == "authenticationToken")
                        {
                            account.AuthenticationToken = e.Value;
                        }
                        if (e.Name.LocalName == "accountName")
                        {
                            account.AccountName = e.Value;
                        }
                    }

                    PmPreferences.Default.Accounts.Add(account);
                }

                // On the first load the first account becomes current, even when the file held no
                // accounts.
                PmPreferences.Default.SetCurrentAccount(Math.Max(currentAccount, 0));
            }
        }        
    }
}
