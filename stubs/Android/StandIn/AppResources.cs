// Stand-in for Android's resource system and layout inflation: an app's resources are the ids of its
// Resource.designer.cs and the XML files of its Resources/ folder (and AndroidManifest.xml), which the
// app's project embeds in its assembly as "Resources/<folder>/<file>"; a value comes from the values-<language>
// folder of the configured locale where it has one, else from values/. No rendering: a layout becomes a
// tree of view objects, with the attributes the stand-in views keep (id, text, tag, visibility...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.StandIn
{
	public sealed class AppResources
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		// aapt's resource types, by the names that Resource.designer.cs gives them.
		static readonly Dictionary<string, string> kinds = new Dictionary<string, string> {
			{ "anim", "Animation" }, { "array", "Array" }, { "bool", "Boolean" }, { "color", "Color" }, { "dimen", "Dimension" },
			{ "drawable", "Drawable" }, { "id", "Id" }, { "integer", "Integer" }, { "layout", "Layout" }, { "menu", "Menu" },
			{ "string", "String" }, { "style", "Style" }, { "xml", "Xml" }, { "string-array", "Array" },
		};

		readonly Dictionary<(string, string), int> ids = new Dictionary<(string, string), int> ();
		readonly Dictionary<int, (string Kind, string Name)> names = new Dictionary<int, (string, string)> ();
		readonly Dictionary<string, XElement> files = new Dictionary<string, XElement> (StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<(string, string), XElement> values = new Dictionary<(string, string), XElement> ();
		// The values of each values folder by its qualifier: "" values/ (the values above), "sr" values-sr, "sr-rRS" values-sr-rRS.
		readonly Dictionary<string, Dictionary<(string, string), XElement>> qualified = new Dictionary<string, Dictionary<(string, string), XElement>> ();
		static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type> ();

		public static AppResources Current { get; private set; }

		public Assembly Assembly { get; }
		public XElement Manifest { get; }
		public string PackageName => (string) Manifest?.Attribute ("package") ?? Assembly.GetName ().Name.ToLowerInvariant ();

		AppResources (Assembly app)
		{
			Assembly = app;
			var resource = app.GetTypes ().FirstOrDefault (type => type.Name == "Resource" && type.GetNestedType ("Layout") != null);
			foreach (var kind in resource?.GetNestedTypes () ?? new Type [0])
				foreach (var field in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.IsLiteral && f.FieldType == typeof (int))) {
					int value = (int) field.GetRawConstantValue ();
					ids [(kind.Name, field.Name)] = value;
					names.TryAdd (value, (kind.Name, field.Name));
				}
			foreach (var name in app.GetManifestResourceNames ().Where (n => n.EndsWith (".xml", StringComparison.Ordinal) && !n.StartsWith ("Assets/", StringComparison.Ordinal))) {
				XElement root;
				using (var stream = app.GetManifestResourceStream (name))
					root = XDocument.Load (stream).Root;
				var path = name.Replace ('\\', '/');
				if (path == "AndroidManifest.xml")
					Manifest = root;
				else if (path.StartsWith ("Resources/values/", StringComparison.Ordinal) || path.StartsWith ("Resources/values-", StringComparison.Ordinal)) {
					var qualifier = path.Split ('/') [1].Substring ("values".Length).TrimStart ('-');
					qualified.TryAdd (qualifier, qualifier.Length == 0 ? values : new Dictionary<(string, string), XElement> ());
					foreach (var element in root.Elements ())
						if (kinds.TryGetValue (element.Name.LocalName, out var kind))
							qualified [qualifier] [(kind, (string) element.Attribute ("name"))] = element;
				} else if (path.StartsWith ("Resources/", StringComparison.Ordinal))
					files [Path.ChangeExtension (path.Substring ("Resources/".Length), null)] = root;
			}
		}

		/// <summary>Loads the resources of the app whose Application class is <paramref name="app"/>.</summary>
		public static AppResources Load (Assembly app) => Current = new AppResources (app);

		/// <summary>A resource's (kind, name), the kind as Resource.designer.cs names it; framework ids too.</summary>
		public (string Kind, string Name) Name (int id)
		{
			if (names.TryGetValue (id, out var found))
				return found;
			foreach (var kind in typeof (Android.Resource).GetNestedTypes (BindingFlags.Public))
				foreach (var field in kind.GetFields ().Where (f => f.IsLiteral))
					if ((int) field.GetRawConstantValue () == id)
						return (kind.Name, field.Name.ToLowerInvariant ());
			throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
		}

		/// <summary>The name a view's id is printed and looked up by.</summary>
		public string IdName (int id) => id == 0 || id == -1 ? null : names.TryGetValue (id, out var found) ? found.Name : SafeName (id);

		string SafeName (int id)
		{
			try {
				return Name (id).Name;
			} catch (Resources.NotFoundException) {
				return "0x" + id.ToString ("x");
			}
		}

		/// <summary>The id of "@+id/name", "@id/name", "@android:id/name" or "@string/name".</summary>
		public int Reference (string reference)
		{
			var parts = reference.TrimStart ('@', '+').Split ('/');
			var kind = parts [0];
			if (kind.StartsWith ("android:", StringComparison.Ordinal)) {
				var nested = typeof (Android.Resource).GetNestedType (kinds [kind.Substring (8)]);
				var field = nested?.GetFields ().FirstOrDefault (f => string.Equals (f.Name, parts [1], StringComparison.OrdinalIgnoreCase));
				if (field == null)
					throw new Resources.NotFoundException (reference);
				return (int) field.GetRawConstantValue ();
			}
			return ids.TryGetValue ((kinds [kind], parts [1]), out var id) ? id : throw new Resources.NotFoundException (reference);
		}

		/// <summary>A value from the folder of the configured locale (values-sr-rRS, then values-sr), else from values/, as Android picks it.</summary>
		XElement Value (int id, string kind)
		{
			var locale = Resources.App.Configuration.Locale;
			if (names.TryGetValue (id, out var name) && name.Kind == kind)
				foreach (var folder in new [] { locale.Language + "-r" + locale.Country, locale.Language, "" }.Select (qualified.GetValueOrDefault))
					if (folder != null && folder.TryGetValue (name, out var element))
						return element;
			throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
		}

		/// <summary>The root element of a file resource (layout, menu, xml).</summary>
		public XElement File (int id)
		{
			var (kind, name) = Name (id);
			var folder = kinds.First (k => k.Value == kind).Key;
			return files.TryGetValue (folder + "/" + name, out var root) ? root : throw new Resources.NotFoundException (folder + "/" + name);
		}

		public string GetString (int id) => Android.Resource.String.Texts.TryGetValue (id, out var text) ? text : Text (Value (id, "String"));

		public string [] GetStringArray (int id) => Value (id, "Array").Elements ("item").Select (Text).ToArray ();

		public int GetDimensionPixelSize (int id)
		{
			var value = Value (id, "Dimension").Value.Trim ();
			var number = new string (value.TakeWhile (c => char.IsDigit (c) || c == '.').ToArray ());
			return (int) Math.Round (double.Parse (number, CultureInfo.InvariantCulture));
		}

		public int GetInteger (int id) => int.Parse (Value (id, "Integer").Value.Trim ());
		public int GetColor (int id) => ParseColor (Value (id, "Color").Value.Trim ());

		internal static int ParseColor (string value)
		{
			var hex = value.TrimStart ('#');
			if (hex.Length == 6)
				hex = "FF" + hex;
			return (int) uint.Parse (hex, NumberStyles.HexNumber);
		}

		/// <summary>A text as an attribute or a resource holds it: a "@string/..." reference is looked up.</summary>
		public string ResolveText (string text)
		{
			if (text == null || !text.StartsWith ("@", StringComparison.Ordinal))
				return text;
			return GetString (Reference (text));
		}

		static string Text (XElement element)
		{
			var text = element.Value.Trim ();
			if (text.Length > 1 && text [0] == '"' && text [text.Length - 1] == '"')
				text = text.Substring (1, text.Length - 2);
			return text.Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\n", "\n");
		}

		/// <summary>Builds the views of a layout, as LayoutInflater.Inflate does.</summary>
		public View Inflate (Context context, int layoutId, ViewGroup root, bool attachToRoot)
		{
			var element = File (layoutId);
			var view = Create (context, element);
			// A root given, attached or not, makes the layout's own root take its kind of parameters.
			if (root != null)
				view.LayoutParameters ??= LayoutParams (root, element);
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		View Create (Context context, XElement element)
		{
			if (element.Name.LocalName == "include")
				return Create (context, File (Reference ((string) element.Attribute ("layout"))));
			var type = ViewType (element.Name.LocalName == "view" ? (string) element.Attribute ("class") : element.Name.LocalName);
			var attributes = new XmlAttributeSet (element);
			var withAttributes = type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
			View view;
			try {
				view = (View) (withAttributes != null ? withAttributes.Invoke (new object [] { context, attributes })
						: Activator.CreateInstance (type, context));
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			Apply (view, element);
			if (view is ViewGroup group)
				foreach (var child in element.Elements ()) {
					var made = Create (context, child);
					made.LayoutParameters ??= LayoutParams (group, child);
					group.AddView (made);
				}
			return view;
		}

		/// <summary>A child's layout parameters, of its parent's kind, from its layout_ attributes.</summary>
		ViewGroup.LayoutParams LayoutParams (ViewGroup parent, XElement element)
		{
			int width = Dimension ((string) element.Attribute (AndroidNs + "layout_width"));
			int height = Dimension ((string) element.Attribute (AndroidNs + "layout_height"));
			if (parent is Android.Widget.LinearLayout)
				return new Android.Widget.LinearLayout.LayoutParams (width, height,
					float.TryParse ((string) element.Attribute (AndroidNs + "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out var weight) ? weight : 0);
			if (parent is Android.Widget.RelativeLayout)
				return new Android.Widget.RelativeLayout.LayoutParams (width, height);
			return new ViewGroup.MarginLayoutParams (width, height);
		}

		/// <summary>A size in pixels (one pixel a dp on this display), or MatchParent/WrapContent.</summary>
		int Dimension (string value)
		{
			if (value == null || value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			if (value.StartsWith ("@", StringComparison.Ordinal))
				return GetDimensionPixelSize (Reference (value));
			var number = new string (value.TakeWhile (c => char.IsDigit (c) || c == '.' || c == '-').ToArray ());
			return (int) float.Parse (number, CultureInfo.InvariantCulture);
		}

		void Apply (View view, XElement element)
		{
			foreach (var attribute in element.Attributes ().Where (a => a.Name.Namespace == AndroidNs)) {
				var value = attribute.Value;
				switch (attribute.Name.LocalName) {
				case "id":
					view.Id = Reference (value);
					break;
				case "tag":
					view.Tag = new Java.Lang.String (ResolveText (value));
					break;
				case "visibility":
					view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
					break;
				case "enabled":
					view.Enabled = value != "false";
					break;
				case "layout_gravity":
					view.LayoutGravity = value;
					break;
				case "text":
					if (view is Android.Widget.TextView text)
						text.Text = ResolveText (value);
					break;
				case "hint":
					if (view is Android.Widget.TextView hinted)
						hinted.Hint = ResolveText (value);
					break;
				case "checked":
					if (view is Android.Widget.CompoundButton button)
						button.Checked = value == "true";
					break;
				}
			}
		}

		/// <summary>A layout tag's view class: a framework widget by its simple name, a Support/AndroidX/Material
		/// view by its Java name, an app's own view by its lower-cased namespace and class name.</summary>
		static Type ViewType (string tag)
		{
			lock (viewTypes) {
				if (viewTypes.TryGetValue (tag, out var known))
					return known;
				Type found = null;
				if (!tag.Contains ('.'))
					found = new [] { "Android.Widget.", "Android.Views." }.Select (ns => typeof (View).Assembly.GetType (ns + tag)).FirstOrDefault (t => t != null);
				else
					foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
						Type [] types;
						try {
							types = assembly.GetTypes ();
						} catch (ReflectionTypeLoadException e) {
							types = e.Types.Where (t => t != null).ToArray ();
						}
						found = types.FirstOrDefault (t => typeof (View).IsAssignableFrom (t)
								&& (t.GetCustomAttribute<RegisterAttribute> (false)?.Name == tag.Replace ('.', '/')
									|| (t.Namespace ?? "").ToLowerInvariant () + "." + t.Name == tag));
						if (found != null)
							break;
					}
				return viewTypes [tag] = found ?? throw new InvalidOperationException ("Binary XML: Error inflating class " + tag);
			}
		}

		/// <summary>The attributes of a layout element, as a custom view's constructor gets them.</summary>
		sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
		{
			readonly XElement element;

			public XmlAttributeSet (XElement element)
			{
				this.element = element;
			}

			public int AttributeCount => element.Attributes ().Count ();

			public string GetAttributeValue (string namespaceUri, string name) => (string) element.Attribute (XName.Get (name, namespaceUri ?? ""));
		}
	}
}
