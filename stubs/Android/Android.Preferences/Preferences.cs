// Stand-in for the Android framework (Android.Preferences): the default shared preferences, their defaults
// from the app's preferences XML, and PreferenceActivity, which shows one row per preference: a check box
// toggles on a tap; a list opens its choices; a text field takes typed text.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.StandIn;
using Android.Widget;

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) => context.GetSharedPreferences (context.PackageName + "_preferences", FileCreationMode.Private);

		/// <summary>Writes each preference's android:defaultValue that has no value yet (all of them again
		/// if readAgain).</summary>
		public static void SetDefaultValues (Context context, int resId, bool readAgain)
		{
			var preferences = GetDefaultSharedPreferences (context);
			var editor = preferences.Edit ();
			foreach (var preference in AppResources.Current.File (resId).Descendants ()) {
				var key = (string) preference.Attribute (AppResources.AndroidNs + "key");
				var value = (string) preference.Attribute (AppResources.AndroidNs + "defaultValue");
				// With readAgain this stub overwrites keys that already hold a value. Android's
				// SetDefaultValues never resets a value that is set, and without readAgain it
				// reads the defaults only once.
				if (key == null || value == null || (!readAgain && preferences.Contains (key)))
					continue;
				if (IsCheckBox (preference))
					editor.PutBoolean (key, value == "true");
				else
					editor.PutString (key, AppResources.Current.ResolveText (value));
			}
			editor.Commit ();
		}

		internal static bool IsCheckBox (XElement preference) => preference.Name.LocalName.EndsWith ("CheckBoxPreference", StringComparison.Ordinal)
			|| preference.Name.LocalName.EndsWith ("SwitchPreference", StringComparison.Ordinal);
	}

	[Register ("android/preference/PreferenceActivity", DoNotGenerateAcw = true)]
	public abstract class PreferenceActivity : Activity
	{
		public void AddPreferencesFromResource (int preferencesResId)
		{
			var resources = AppResources.Current;
			var preferences = PreferenceManager.GetDefaultSharedPreferences (this);
			var screen = new LinearLayout (this);
			foreach (var preference in resources.File (preferencesResId).Descendants ()) {
				var key = (string) preference.Attribute (AppResources.AndroidNs + "key");
				if (key == null)
					continue;
				screen.AddView (new PreferenceRow (this, preference, key, preferences));
			}
			SetContentView (screen);
		}

		/// <summary>One preference: its key stands as its id name, its text is its current value.</summary>
		sealed class PreferenceRow : EditText
		{
			readonly XElement preference;
			readonly string key;
			readonly ISharedPreferences preferences;

			public PreferenceRow (Context context, XElement preference, string key, ISharedPreferences preferences) : base (context)
			{
				this.preference = preference;
				this.key = key;
				this.preferences = preferences;
				HostName = key;
			}

			string [] Array (string attribute) => AppResources.Current.GetStringArray (AppResources.Current.Reference ((string) preference.Attribute (AppResources.AndroidNs + attribute)));
			bool IsList => preference.Attribute (AppResources.AndroidNs + "entryValues") != null;

			public override string Text {
				get {
					if (PreferenceManager.IsCheckBox (preference))
						return (preferences.GetBoolean (key, false) ? "[x] " : "[ ] ") + Title;
					var value = preferences.GetString (key, null);
					if (IsList) {
						int index = System.Array.IndexOf (Array ("entryValues"), value);
						value = index >= 0 ? Array ("entries") [index] : value;
					}
					return Title + ": " + value;
				}
				set {
					if (preferences != null)
						preferences.Edit ().PutString (key, value).Commit ();
				}
			}

			string Title => AppResources.Current.ResolveText ((string) preference.Attribute (AppResources.AndroidNs + "title"));

			internal override bool HostClickable => true;

			/// <summary>
			/// A text preference gets no dialog here, unlike Android's EditTextPreference, so its
			/// value changes only through the row's Text setter.
			/// </summary>
			public override bool PerformClick ()
			{
				if (PreferenceManager.IsCheckBox (preference))
					preferences.Edit ().PutBoolean (key, !preferences.GetBoolean (key, false)).Commit ();
				else if (IsList)
					new AlertDialog.Builder (Context)
						.SetTitle (Title)
						.SetSingleChoiceItems (Array ("entries"), System.Array.IndexOf (Array ("entryValues"), preferences.GetString (key, null)), (sender, e) => {
							preferences.Edit ().PutString (key, Array ("entryValues") [e.Which]).Commit ();
							((Dialog) sender).Dismiss ();
						})
						.SetNegativeButton (Android.Resource.String.Cancel, null)
						.Show ();
				return true;
			}
		}
	}
}
