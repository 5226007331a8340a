/*
 * Keeps the shared PmPreferences model in step with the Android default shared preferences.
 * Initialize builds the single instance, whose constructor listens for store changes and
 * subscribes to the model's load and save requests. It then writes resource-based layout ratios
 * into the model and calls Load. The two handlers copy every setting between the model and the
 * store under fixed keys. Any change in the store triggers a full reload of the model.
 */
using System;
using Android.Content;
using Android.Preferences;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class PreferencesView : Java.Lang.Object, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        /// <summary>
        /// Log tag passed to PmLogger; it holds the PmPreferences type name rather than this
        /// class's name.
        /// </summary>
        private static string TAG = typeof(Zaltario.Fly.Client.UI.PresentationModels.PmPreferences).Name;

        /// <summary>
        /// Default shared preferences of the context passed to Initialize; the store for every key
        /// read and written below.
        /// </summary>
        private ISharedPreferences _Preferences;
        /// <summary>
        /// Kept so InitAndroidSpecificDefaults can read integer resources.
        /// </summary>
        private Context _Context;

        /// <summary>
        /// Set once by Initialize and never cleared, so it lives for the rest of the process.
        /// </summary>
        private static PreferencesView _Default;
        public static PreferencesView Default
        {
            // Throws until Initialize has run, so callers fail at once instead of getting null.
            get
            {
                if (_Default == null)
                {
                    throw new Exception("PreferencesView not initialized.");
                }
                return _Default;
            }
        }

        /// <summary>
        /// Used by the Java bridge when it wraps an existing Java peer; it sets none of the fields
        /// and does not register the listener.
        /// </summary>
        public PreferencesView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public static void Initialize(Context context)
        {
            PmLogger.Default.Log(TAG, "Initialize");
            // A second call throws, so the listener and both event subscriptions are attached at
            // most once.
            if (_Default != null)
            {
                throw new Exception($"PreferencesView already initialized");
            }
            _Default = new PreferencesView(context);
        }

        /// <summary>
        /// The order matters: ratio defaults are written before Load, so a load fills only the keys
        /// present in the store and keeps the resource values for the rest.
        /// </summary>
        private PreferencesView(Context context)
        {
            _Context = context;
            _Preferences = PreferenceManager.GetDefaultSharedPreferences(_Context);
            _Preferences.RegisterOnSharedPreferenceChangeListener(this);
            PmPreferences.Default.LoadRequested += Preferences_LoadRequested;
            PmPreferences.Default.SaveRequested += Preferences_SaveRequested;
            InitAndroidSpecificDefaults();
            PmPreferences.Default.Load();
        }

        private void InitAndroidSpecificDefaults()
        {
            // The resources hold percentages. For example, 60 becomes 0.6f; the float divisor
            // keeps this from being integer division, which would give 0.
            PmPreferences.Default.OrdersScreenRatioPortrait = _Context.Resources.GetInteger(Resource.Integer.OrdersScreenRatioPortrait) / 100f;
            PmPreferences.Default.SubgroupsScreenRatioPortrait = _Context.Resources.GetInteger(Resource.Integer.SubgroupsScreenRatioPortrait) / 100f;
            PmPreferences.Default.OrdersScreenRatioLandscape = _Context.Resources.GetInteger(Resource.Integer.OrdersScreenRatioLandscape) / 100f;
            PmPreferences.Default.SubgroupsScreenRatioLandscape = _Context.Resources.GetInteger(Resource.Integer.SubgroupsScreenRatioLandscape) / 100f;
        }

        /// <summary>
        /// Reloads the whole model on any change and ignores the changed key. Commit in
        /// Preferences_SaveRequested also notifies this listener, so a save can be followed by
        /// reloads.
        /// </summary>
        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            PmPreferences.Default.Load();
        }

        private void Preferences_SaveRequested()
        {
            // Values build up in the editor and are written together by the final Commit.
            var editor = _Preferences.Edit();
            editor.PutInt("serverKind", (int)PmPreferences.Default.AccountType);
            editor.PutString("radioServer", PmPreferences.Default.RadioServer);
            editor.PutString("primaryServerName", PmPreferences.Default.PrimaryServer);
            editor.PutString("primaryServerName", PmPreferences.Default.PrimaryServer);
            editor.PutInt("primaryPort", PmPreferences.Default.PrimaryPort);
            editor.PutString("secondaryServerName", PmPreferences.Default.SecondaryServer);
            editor.PutInt("secondaryPort", PmPreferences.Default.SecondaryPort);
            editor.PutBoolean("switchOnDisconnect", PmPreferences.Default.SwitchOnDisconnect);
            // Enum values are stored as decimal strings, not ints. For example, value 2 is stored
            // as "2", and Preferences_LoadRequested parses it back with int.Parse.
            editor.PutString("activeServerType", ((int)PmPreferences.Default.ActiveServerType).ToString());
            editor.PutString("authenticationToken", PmPreferences.Default.AuthenticationToken);
            editor.PutString("accountName", PmPreferences.Default.AccountName);
            editor.PutString("language", ((int)PmPreferences.Default.Language).ToString());

            editor.PutFloat("ordersScreenRatioPortrait", PmPreferences.Default.OrdersScreenRatioPortrait);
            editor.PutFloat("subgroupsScreenRatioPortrait", PmPreferences.Default.SubgroupsScreenRatioPortrait);
            editor.PutFloat("ordersScreenRatioLandscape", PmPreferences.Default.OrdersScreenRatioLandscape);
            editor.PutFloat("subgroupsScreenRatioLandscape", PmPreferences.Default.SubgroupsScreenRatioLandscape);
            editor.PutString("quickOrderIcon", ((int)PmPreferences.Default.QuickOrderIconPosition).ToString());

            // Timeouts are also kept as strings. Loading must read them with GetString, since
            // Android throws when a key is read as a type other than the one it was stored as.
            editor.PutString("connectTimeout", PmPreferences.Default.ConnectTimeout.ToString());
            editor.PutString("sendTimeout", PmPreferences.Default.SendTimeout.ToString());
            editor.PutString("receiveTimeout", PmPreferences.Default.ReceiveTimeout.ToString());
            editor.PutBoolean("toggleOrderEntryOrderedItemsAvailable", PmPreferences.Default.ToggleOrderEntryOrderedItemsAvailable);

            editor.PutBoolean("printOnZaltarioFly", PmPreferences.Default.PrintOnZaltarioFly);
            editor.PutString("printerName", PmPreferences.Default.PrinterName);
            editor.PutString("deviceHardwareAddress", PmPreferences.Default.DeviceHardwareAddress);

            editor.PutBoolean("shouldRequestPaymentFromSoftPos", PmPreferences.Default.ShouldRequestPaymentFromSoftPos);
            editor.PutString("softPosPinCode", PmPreferences.Default.SoftPosPinCode);

            // Commit writes to storage synchronously before it returns. Its success flag is not
            // checked.
            editor.Commit();
        }

        /// <summary>
        /// Each read passes the model's current value as the default, so a key missing from the
        /// store leaves that property unchanged.
        /// </summary>
        private void Preferences_LoadRequested()
        {
            var preferences = PmPreferences.Default;
            preferences.AccountType = (AccountType)_Preferences.GetInt("serverKind", (int)preferences.AccountType);
            preferences.RadioServer = _Preferences.GetString("radioServer", preferences.RadioServer);
            preferences.PrimaryServer = _Preferences.GetString("primaryServerName", preferences.PrimaryServer);
            preferences.PrimaryPort = _Preferences.GetInt("primaryPort", preferences.PrimaryPort);
            preferences.SecondaryServer = _Preferences.GetString("secondaryServerName", preferences.SecondaryServer);
            preferences.SecondaryPort = _Preferences.GetInt("secondaryPort", preferences.SecondaryPort);
            preferences.SwitchOnDisconnect = _Preferences.GetBoolean("switchOnDisconnect", preferences.SwitchOnDisconnect);
            // int.Parse throws FormatException if the stored string is not a whole number. No
            // handling here, so the exception leaves the load partly applied.
            preferences.ActiveServerType = (StandardServerConnectionServerType)int.Parse(_Preferences.GetString("activeServerType", ((int)preferences.ActiveServerType).ToString()));
            preferences.AuthenticationToken = _Preferences.GetString("authenticationToken", preferences.AuthenticationToken);
            preferences.AccountName = _Preferences.GetString("accountName", preferences.AccountName);
            preferences.Language = (SupportedLanguage)(int.Parse(_Preferences.GetString("language", ((int)preferences.Language).ToString())));
            // Stored ratios override the resource defaults set in InitAndroidSpecificDefaults once
            // they have been saved.
            preferences.OrdersScreenRatioPortrait = (_Preferences.GetFloat("ordersScreenRatioPortrait", preferences.OrdersScreenRatioPortrait));
            preferences.SubgroupsScreenRatioPortrait = (_Preferences.GetFloat("subgroupsScreenRatioPortrait", preferences.SubgroupsScreenRatioPortrait));
            preferences.OrdersScreenRatioLandscape = (_Preferences.GetFloat("ordersScreenRatioLandscape", preferences.OrdersScreenRatioLandscape));
            preferences.SubgroupsScreenRatioLandscape = (_Preferences.GetFloat("subgroupsScreenRatioLandscape", preferences.SubgroupsScreenRatioLandscape));
            preferences.QuickOrderIconPosition = (QuickOrderIconPosition)(int.Parse(_Preferences.GetString("quickOrderIcon", ((int)preferences.QuickOrderIconPosition).ToString())));

            // Example: a stored "30" sets ConnectTimeout to 30; with no key, the current value
            // round-trips through ToString and int.Parse.
            preferences.ConnectTimeout = int.Parse(_Preferences.GetString("connectTimeout", preferences.ConnectTimeout.ToString()));
            preferences.SendTimeout = int.Parse(_Preferences.GetString("sendTimeout", preferences.SendTimeout.ToString()));
            preferences.ReceiveTimeout = int.Parse(_Preferences.GetString("receiveTimeout", preferences.ReceiveTimeout.ToString()));
            preferences.ToggleOrderEntryOrderedItemsAvailable = _Preferences.GetBoolean("toggleOrderEntryOrderedItemsAvailable", preferences.ToggleOrderEntryOrderedItemsAvailable);

            preferences.PrintOnZaltarioFly = _Preferences.GetBoolean("printOnZaltarioFly", preferences.PrintOnZaltarioFly);
            preferences.PrinterName = _Preferences.GetString("printerName", preferences.PrinterName);
            preferences.DeviceHardwareAddress = _Preferences.GetString("deviceHardwareAddress", preferences.DeviceHardwareAddress);

            preferences.ShouldRequestPaymentFromSoftPos = _Preferences.GetBoolean("shouldRequestPaymentFromSoftPos", preferences.ShouldRequestPaymentFromSoftPos);
            // Reads the last key written by Preferences_SaveRequested, so every saved key is read
            // back here. Both handlers must agree on key names and value types.
            preferences.SoftPosPinCode = _Preferences.GetString("softPosPinCode", preferences.SoftPosPinCode);
        }
    }
}
