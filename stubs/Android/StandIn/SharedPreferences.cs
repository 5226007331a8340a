// Stand-in for Android's shared preferences: each set is a file shared_prefs/<name>.xml in the app's data
// folder, in Android's own format, so the values outlive the process. Listeners are told of each changed
// key on commit, as on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Android.StandIn
{
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> all = new Dictionary<string, SharedPreferences> ();
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener> ();

		SharedPreferences (string path)
		{
			this.path = path;
			if (!System.IO.File.Exists (path))
				return;
			// Only string, boolean, int, long and float elements are read; a string set, which
			// Android stores as a set element, is skipped here and is dropped the next time Commit
			// rewrites the file.
			foreach (var element in XDocument.Load (path).Root.Elements ()) {
				var name = (string) element.Attribute ("name");
				var value = (string) element.Attribute ("value");
				switch (element.Name.LocalName) {
				case "string": values [name] = element.Value; break;
				case "boolean": values [name] = value == "true"; break;
				case "int": values [name] = int.Parse (value, CultureInfo.InvariantCulture); break;
				case "long": values [name] = long.Parse (value, CultureInfo.InvariantCulture); break;
				case "float": values [name] = float.Parse (value, CultureInfo.InvariantCulture); break;
				}
			}
		}

		internal static SharedPreferences Get (string name)
		{
			lock (all) {
				if (!all.TryGetValue (name, out var found))
					all [name] = found = new SharedPreferences (Path.Combine (Host.DataDirectory ?? ".", "shared_prefs", name + ".xml"));
				return found;
			}
		}

		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object> (values); } }
		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
		public bool GetBoolean (string key, bool defValue) => Get (key, defValue);
		public float GetFloat (string key, float defValue) => Get (key, defValue);
		public int GetInt (string key, int defValue) => Get (key, defValue);
		public long GetLong (string key, long defValue) => Get (key, defValue);
		public string GetString (string key, string defValue) => Get (key, defValue);
		public ISharedPreferencesEditor Edit () => new Editor (this);
		/// <summary>
		/// The listener is held strongly here, while Android keeps only a weak reference.
		/// Registering it twice here makes it called twice, where Android keeps it once.
		/// </summary>
		public void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Add (listener);
		public void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Remove (listener);

		T Get<T> (string key, T defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var value) ? (value is T typed ? typed : throw new Java.Lang.ClassCastException (key)) : defValue;
		}

		void Commit (Dictionary<string, object> changes, bool clear)
		{
			var changed = new List<string> ();
			lock (values) {
				foreach (var change in changes)
					if (change.Value == null ? values.Remove (change.Key) : !values.TryGetValue (change.Key, out var old) || !old.Equals (change.Value)) {
						if (change.Value != null)
							values [change.Key] = change.Value;
						changed.Add (change.Key);
					}
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				new XDocument (new XElement ("map", values.OrderBy (v => v.Key).Select (v => v.Value is string text
						? new XElement ("string", new XAttribute ("name", v.Key), text)
						: new XElement (v.Value is bool ? "boolean" : v.Value is int ? "int" : v.Value is long ? "long" : "float",
							new XAttribute ("name", v.Key), new XAttribute ("value", Convert.ToString (v.Value, CultureInfo.InvariantCulture).ToLowerInvariant ()))))).Save (path);
			}
			foreach (var key in changed)
				foreach (var listener in listeners.ToList ())
					Host.RunOnUiThread (() => listener.OnSharedPreferenceChanged (this, key));
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences preferences;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();

			public Editor (SharedPreferences preferences)
			{
				this.preferences = preferences;
			}

			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
			public ISharedPreferencesEditor Remove (string key) => Put (key, null);

			ISharedPreferencesEditor Put (string key, object value)
			{
				changes [key] = value;
				return this;
			}

			public bool Commit ()
			{
				preferences.Commit (changes, false);
				// A failed write throws here, where Android's commit returns false.
				return true;
			}

			/// <summary>
			/// The file is written before this returns, where Android's apply writes to disk in the
			/// background.
			/// </summary>
			public void Apply () => Commit ();
		}
	}
}
