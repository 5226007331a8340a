// Stand-in for an Android device's system side: it runs one app in this process. One thread is the app's
// main (UI) thread, with a message queue as Android's main looper; the host creates the Application,
// starts activities and drives their lifecycle, keeps the activity stack, the dialogs shown over it and
// the toasts. Nothing is rendered: Screen() prints the open screen as text, and Tap/Type/Back/Menu act on
// it as a person's touches would, so the app can be driven from standard input (Drive) or from a test.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
	public static class Host
	{
		static readonly object gate = new object ();
		static readonly List<(long Due, long Order, Action Action)> queue = new List<(long, long, Action)> ();
		static readonly Stopwatch clock = Stopwatch.StartNew ();
		static long order, lastWork;
		static bool running;
		static Thread main;

		static readonly List<Activity> activities = new List<Activity> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<string> pendingToasts = new List<string> ();

		/// <summary>The app's private folder (shared preferences, files, external storage).</summary>
		public static string DataDirectory { get; private set; }
		public static Application Application { get; private set; }
		/// <summary>Every toast shown, in order.</summary>
		public static List<string> Toasts { get; } = new List<string> ();
		/// <summary>Intents that no activity of the app handles (another app's screen, e.g. the package installer).</summary>
		public static List<Intent> OutsideIntents { get; } = new List<Intent> ();
		/// <summary>The exception that stopped the app, if one did.</summary>
		public static Exception Crash { get; private set; }
		/// <summary>Whether the app has ended: its last activity finished, it exited, or it crashed.</summary>
		public static bool Ended { get; private set; }
		/// <summary>Where android.util.Log writes; nowhere unless the host's caller sets it.</summary>
		public static TextWriter Log { get; set; } = TextWriter.Null;

		public static Activity Top { get { lock (gate) return activities.LastOrDefault (a => !a.IsFinishing) ?? activities.LastOrDefault (); } }
		public static IReadOnlyList<Activity> Activities { get { lock (gate) return activities.ToList (); } }
		public static IReadOnlyList<Dialog> Dialogs { get { lock (gate) return dialogs.ToList (); } }
		public static bool IsMainThread => Thread.CurrentThread == main;

		/// <summary>Installs and starts the app: creates its Application, then its launcher activity, as a
		/// tap on the app's icon does; returns once the app is idle.</summary>
		public static void Start (Type application, Type launcher, string dataDirectory)
		{
			DataDirectory = Path.GetFullPath (dataDirectory);
			// The app's Personal folder (System.Environment.SpecialFolder.Personal, which .NET takes
			// from $HOME/Documents) is in its data folder, as an app's files are on a device.
			Directory.CreateDirectory (Path.Combine (DataDirectory, "Documents"));
			System.Environment.SetEnvironmentVariable ("HOME", DataDirectory);
			// As Android's .NET runtime does at an app's start: its XDG folders are made in HOME and named
			// in the environment, so ApplicationData (.config) and LocalApplicationData (.local/share) exist.
			foreach (var (name, folder) in new [] { ("XDG_DATA_HOME", ".local/share"), ("XDG_CONFIG_HOME", ".config") }) {
				Directory.CreateDirectory (Path.Combine (DataDirectory, folder));
				System.Environment.SetEnvironmentVariable (name, Path.Combine (DataDirectory, folder));
			}
			AppResources.Load (launcher.Assembly);
			// Started again (a test's restart), the app runs anew.
			Ended = false;
			Crash = null;
			running = true;
			main = new Thread (Loop) { Name = "main", IsBackground = true };
			main.Start ();
			Post (() => {
				Application = (Application) Activator.CreateInstance (application, true);
				Application.Current = Application;
				Application.OnCreate ();
				var intent = new Intent (Intent.ActionMain);
				intent.SetClass (Application, launcher);
				Launch (null, intent, -1);
			});
			WaitIdle ();
		}

		/// <summary>Runs an action on the main thread, after what is queued before it.</summary>
		public static void Post (Action action, long delayMillis = 0)
		{
			lock (gate) {
				queue.Add ((clock.ElapsedMilliseconds + delayMillis, order++, action));
				Monitor.PulseAll (gate);
			}
		}

		public static void RunOnUiThread (Action action)
		{
			if (IsMainThread)
				action ();
			else
				Post (action);
		}

		/// <summary>Runs a function on the main thread and waits for its result.</summary>
		public static T Run<T> (Func<T> function)
		{
			if (IsMainThread)
				return function ();
			T result = default;
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try {
						result = function ();
					} catch (Exception e) {
						error = e;
					} finally {
						done.Set ();
					}
				});
				while (!done.Wait (50))
					if (Ended)
						throw new InvalidOperationException ("The app has ended.");
			}
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (error).Throw ();
			return result;
		}

		static void Loop ()
		{
			while (true) {
				Action next;
				lock (gate) {
					while (true) {
						if (!running)
							return;
						var now = clock.ElapsedMilliseconds;
						var due = queue.Where (item => item.Due <= now).OrderBy (item => item.Order).FirstOrDefault ();
						if (due.Action != null) {
							queue.Remove (due);
							next = due.Action;
							busy = true;
							break;
						}
						var wait = queue.Count == 0 ? 1000 : Math.Max (1, queue.Min (item => item.Due) - now);
						Monitor.Wait (gate, (int) Math.Min (wait, 1000));
					}
				}
				try {
					next ();
				} catch (Exception e) {
					// As on a device: an exception on the main thread stops the app.
					Crash = e;
					Console.Error.WriteLine ("FATAL EXCEPTION: main\n" + e);
					End ();
				}
				lock (gate) {
					busy = false;
					lastWork = clock.ElapsedMilliseconds;
					Monitor.PulseAll (gate);
				}
			}
		}

		static bool busy;

		/// <summary>Waits until the main thread has had nothing to do for <paramref name="quietMillis"/>
		/// (work delayed further than that is not waited for); false on timeout.</summary>
		public static bool WaitIdle (int quietMillis = 300, int timeoutMillis = 15000)
		{
			var deadline = clock.ElapsedMilliseconds + timeoutMillis;
			lock (gate) {
				while (running) {
					var now = clock.ElapsedMilliseconds;
					bool pending = queue.Any (item => item.Due <= now + quietMillis);
					if (!busy && !pending && now - lastWork >= quietMillis)
						return true;
					if (now > deadline)
						return false;
					Monitor.Wait (gate, 20);
				}
			}
			return true;
		}

		/// <summary>Waits until a condition, checked on the main thread, holds; false on timeout.</summary>
		public static bool WaitFor (Func<bool> condition, int timeoutMillis = 15000)
		{
			var deadline = clock.ElapsedMilliseconds + timeoutMillis;
			while (clock.ElapsedMilliseconds < deadline && !Ended) {
				if (Run (condition))
					return true;
				Thread.Sleep (20);
			}
			return false;
		}

		/// <summary>Ends the app's process (System.exit, or a crash).</summary>
		internal static void End ()
		{
			lock (gate) {
				Ended = true;
				running = false;
				Monitor.PulseAll (gate);
			}
		}

		// Activities

		internal static void StartActivity (Context from, Intent intent, int requestCode)
		{
			Post (() => Launch (from as Activity, intent, requestCode));
		}

		static void Launch (Activity caller, Intent intent, int requestCode)
		{
			if (intent.ComponentType == null && Apps.Find (intent) is App app) {
				// Another app's screen that an app stand-in answers: its result comes back to the caller.
				var result = app (intent);
				if (caller != null && requestCode >= 0)
					caller.HostActivityResult (requestCode, result.ResultCode, result.ResultData);
				return;
			}
			if (intent.ComponentType == null) {
				// Another app's screen: nothing of it runs here.
				OutsideIntents.Add (intent);
				ShowToast ("(opens outside the app: " + intent.Action + " " + intent.Data + ")");
				return;
			}
			var previous = Top;
			var open = intent.Flags.HasFlag (ActivityFlags.ReorderToFront) ? activities.LastOrDefault (a => a.GetType () == intent.ComponentType && !a.IsFinishing) : null;
			if (open == previous && open != null)
				return;
			if (previous != null && previous.Resumed)
				previous.HostPause ();
			if (open != null) {
				// The open one comes to the front with the new intent; started for a result, its
				// result goes to this caller.
				lock (gate) {
					activities.Remove (open);
					activities.Add (open);
				}
				if (requestCode >= 0) {
					open.Caller = caller;
					open.RequestCode = requestCode;
				}
				open.HostNewIntent (intent);
				if (!open.Started)
					open.HostRestart ();
				open.HostResume ();
				if (previous != null && previous.Started)
					previous.HostStop ();
				return;
			}
			var activity = (Activity) Activator.CreateInstance (intent.ComponentType, true);
			activity.Intent = intent;
			activity.Caller = caller;
			activity.RequestCode = requestCode;
			lock (gate)
				activities.Add (activity);
			activity.HostCreate ();
			if (!activity.IsFinishing) {
				activity.HostStart ();
				activity.HostPostCreate ();
				activity.HostResume ();
			}
			if (previous != null && previous != activity) {
				if (previous.Started)
					previous.HostStop ();
				if (previous.NoHistory)
					previous.Finish ();
			}
		}

		internal static void Finish (Activity activity)
		{
			if (activity.IsFinishing)
				return;
			activity.IsFinishing = true;
			Post (() => Destroy (activity));
		}

		static void Destroy (Activity activity)
		{
			bool wasTop = Top == activity || activities.LastOrDefault () == activity;
			if (activity.Resumed)
				activity.HostPause ();
			lock (gate) {
				activities.Remove (activity);
				dialogs.RemoveAll (dialog => dialog.Owner == activity);
			}
			var next = Top;
			if (activity.RequestCode >= 0 && activity.Caller != null && activities.Contains (activity.Caller))
				activity.Caller.HostActivityResult (activity.RequestCode, activity.ResultCode, activity.ResultData);
			if (wasTop && next != null && !next.Resumed) {
				if (!next.Started)
					next.HostRestart ();
				next.HostResume ();
			}
			if (activity.Started)
				activity.HostStop ();
			activity.HostDestroy ();
			lock (gate)
				if (activities.Count == 0)
					End ();
		}

		// Services, broadcasts and notifications

		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service> ();
		static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)> ();
		static readonly SortedDictionary<int, Notification> notifications = new SortedDictionary<int, Notification> ();

		/// <summary>Starts one of the app's services (created once, on the main thread) with the intent.</summary>
		internal static ComponentName StartService (Intent intent)
		{
			if (intent.ComponentType == null) {
				OutsideIntents.Add (intent);
				return null;
			}
			Post (() => {
				if (!services.TryGetValue (intent.ComponentType, out var service)) {
					service = services [intent.ComponentType] = (Service) Activator.CreateInstance (intent.ComponentType, true);
					service.OnCreate ();
				}
				service.HostStart (intent);
			});
			return new ComponentName (Application?.PackageName, intent.ComponentType.FullName);
		}

		internal static Intent RegisterReceiver (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (gate)
				receivers.Add ((context, receiver, filter));
			return null;
		}

		/// <summary>Sends a broadcast, as the system does (e.g. a network change), to the receivers registered for it.</summary>
		public static void SendBroadcast (Intent intent) => Post (() => {
			List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> matching;
			lock (gate)
				matching = receivers.Where (r => r.Filter.Actions.Contains (intent.Action)).ToList ();
			foreach (var entry in matching)
				entry.Receiver.OnReceive (entry.Context, intent);
		});

		/// <summary>The notifications shown, by id.</summary>
		public static IReadOnlyDictionary<int, Notification> Notifications { get { lock (gate) return new Dictionary<int, Notification> (notifications); } }

		internal static void Notify (int id, Notification notification)
		{
			lock (gate)
				notifications [id] = notification;
		}

		internal static void CancelNotification (int id)
		{
			lock (gate)
				notifications.Remove (id);
		}

		/// <summary>A tap on a notification: its content intent is sent, and it goes if it cancels itself.</summary>
		public static void TapNotification (int id) => Run (() => {
			Notification notification;
			lock (gate)
				if (!notifications.TryGetValue (id, out notification))
					throw new ArgumentException ("No notification " + id + ".");
			if (notification.AutoCancel)
				CancelNotification (id);
			notification.ContentIntent?.Send ();
			return true;
		});

		// Dialogs and toasts

		internal static void ShowDialog (Dialog dialog)
		{
			lock (gate)
				if (!dialogs.Contains (dialog))
					dialogs.Add (dialog);
		}

		internal static void HideDialog (Dialog dialog)
		{
			lock (gate)
				dialogs.Remove (dialog);
		}

		internal static void ShowToast (string text)
		{
			lock (gate) {
				Toasts.Add (text);
				pendingToasts.Add (text);
			}
		}

		static Dialog TopDialog {
			get {
				var top = Top;
				lock (gate)
					return dialogs.LastOrDefault (dialog => dialog.Owner == null || dialog.Owner == top);
			}
		}

		// The screen, as a person sees it and touches it

		/// <summary>The open screen as text: the top activity's views by id name with their text, the
		/// dialog over it, the options menu, and toasts shown since the last call.</summary>
		public static string Screen () => Ended ? "(no screen: the app has ended)\n" : Run (() => {
			var text = new StringBuilder ();
			var activity = Top;
			if (activity == null)
				return "(no screen: the app has ended)\n";
			text.AppendLine ("== " + activity.GetType ().Name);
			if (activity.ContentView != null)
				Print (activity.ContentView, 1, text);
			var menu = activity.HostOptionsMenu ();
			if (menu != null && menu.Items.Count > 0)
				text.AppendLine ("  menu: " + string.Join (" | ", menu.Items.Where (i => i.IsVisible).Select (i => Name (i.ItemId) + " \"" + i.TitleFormatted + "\"")));
			lock (gate)
				foreach (var dialog in dialogs.Where (d => d.Owner == null || d.Owner == activity).ToList ()) {
					text.AppendLine ("-- dialog");
					Print (dialog.HostContent (), 1, text);
				}
			lock (gate) {
				foreach (var notification in notifications)
					text.AppendLine ("notification " + notification.Key + ": \"" + notification.Value.Title + "\" \"" + notification.Value.Text + "\"");
				foreach (var toast in pendingToasts)
					text.AppendLine ("toast: \"" + toast + "\"");
				pendingToasts.Clear ();
			}
			return text.ToString ();
		});

		static string Name (int id) => AppResources.Current?.IdName (id);
		static string Name (View view) => Name (view.Id) ?? view.HostName;

		static void Print (View view, int depth, StringBuilder text)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			var name = Name (view);
			var content = view.ContentDescription == null ? view.HostText : view.HostText + " (" + view.ContentDescription + ")";
			// A bare image or bar says nothing to a person unless it can be touched.
			if (content == null && !(view is ViewGroup) && !view.HostClickable)
				name = null;
			bool line = name != null || !string.IsNullOrEmpty (content) || view.Selected;
			if (line)
				text.Append (' ', depth * 2).AppendLine ((name ?? "") + (content == null ? "" : (name != null ? ": " : "") + "\"" + content + "\"")
					+ (view.Selected ? (name == null && content == null ? "" : " ") + "(selected)" : ""));
			int inner = line ? depth + 1 : depth;
			if (view is AdapterView list) {
				var rows = list.HostLayout ();
				for (int position = 0; position < rows.Count; position++) {
					text.Append (' ', inner * 2).AppendLine ("[" + position + "]");
					Print (rows [position], inner + 1, text);
				}
				return;
			}
			foreach (var child in view.HostChildren)
				Print (child, inner, text);
		}

		/// <summary>The views a person can see, in screen order: the dialog on top if one is open, else the
		/// activity's (list rows as their adapter makes them).</summary>
		static IEnumerable<View> Visible (View view)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				yield break;
			yield return view;
			var children = view is AdapterView list ? list.HostLayout () : view.HostChildren;
			foreach (var child in children)
				foreach (var inner in Visible (child))
					yield return inner;
		}

		static View Find (string target)
		{
			var dialog = TopDialog;
			var root = dialog != null ? dialog.HostContent () : Top?.ContentView;
			var views = Visible (root).ToList ();
			return views.FirstOrDefault (v => string.Equals (Name (v), target, StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault (v => string.Equals (v.HostText, target, StringComparison.OrdinalIgnoreCase))
				?? throw new ArgumentException ("No view \"" + target + "\" on the screen.");
		}

		/// <summary>Touches a view, by id name or by its text; with a position, a list's row, a grid's cell or a tab.</summary>
		public static void Tap (string target, int? position = null) => Run (() => {
			var view = Find (target);
			if (position != null && view is GridView grid) {
				// A tap on a grid's cell touches what lies there: the cell's own button if it has one.
				var cells = grid.HostLayout ();
				if (position < 0 || position >= cells.Count)
					throw new ArgumentException ("No row " + position + ".");
				view = Visible (cells [position.Value]).LastOrDefault (v => v.HostClickable) ?? cells [position.Value];
				position = null;
			}
			if (position != null) {
				if (view is AdapterView list)
					list.HostItemClick (position.Value);
				else if (view is AndroidX.ViewPager.Widget.ViewPager pager)
					pager.HostSelect (position.Value);
				else if (view is TabWidget tabs)
					tabs.HostSelect (position.Value);
				else
					throw new ArgumentException ("\"" + target + "\" is neither a list, a pager nor tabs.");
				return true;
			}
			// The touch goes to the innermost view that takes clicks, or to the list row it lies in.
			for (var v = view; v != null; v = v.Parent as View) {
				if (v.HostClickable) {
					v.PerformClick ();
					return true;
				}
				if (v.Parent is AdapterView list && list.HostPosition (v) is int row && row >= 0) {
					list.HostItemClick (row);
					return true;
				}
			}
			return false;
		});

		/// <summary>Touches and holds a view (a long click), by id name or text; with a position, a list's row.</summary>
		public static void Hold (string target, int? position = null) => Run (() => {
			var view = Find (target);
			if (position != null) {
				if (!(view is AdapterView list))
					throw new ArgumentException ("\"" + target + "\" is not a list.");
				return list.HostItemLongClick (position.Value);
			}
			for (var v = view; v != null; v = v.Parent as View) {
				if (v.HostLongClickable)
					return v.PerformLongClick ();
				if (v.Parent is AdapterView list && list.HostPosition (v) is int row && row >= 0)
					return list.HostItemLongClick (row);
			}
			return false;
		});

		/// <summary>Types text into a text field (it replaces the field's text).</summary>
		public static void Type (string target, string text) => Run (() => {
			if (!(Find (target) is TextView field))
				throw new ArgumentException ("\"" + target + "\" is not a text field.");
			field.Text = text;
			return true;
		});

		/// <summary>The back key: it cancels the dialog on top, else goes to the activity.</summary>
		public static void Back () => Run (() => {
			var dialog = TopDialog;
			if (dialog != null)
				dialog.HostBack ();
			else
				Top?.OnBackPressed ();
			return true;
		});

		/// <summary>Chooses an options-menu item by id name or title ("home" is the action bar's home button).</summary>
		public static void Menu (string target) => Run (() => {
			var activity = Top ?? throw new InvalidOperationException ("No activity.");
			IMenuItem item;
			if (string.Equals (target, "home", StringComparison.OrdinalIgnoreCase))
				item = new MenuItem (Android.Resource.Id.Home, "home");
			else
				item = activity.HostOptionsMenu ()?.Items.FirstOrDefault (i => string.Equals (Name (i.ItemId), target, StringComparison.OrdinalIgnoreCase)
						|| string.Equals (i.TitleFormatted, target, StringComparison.OrdinalIgnoreCase))
					?? throw new ArgumentException ("No menu item \"" + target + "\".");
			activity.OnOptionsItemSelected (item);
			return true;
		});

		/// <summary>Drives the app from text commands: tap ID [N], hold ID [N], type ID TEXT, back, menu ID,
		/// notification N, look, quit.
		/// After each command, once the app is idle, the open screen is written.</summary>
		public static int Drive (TextReader input, TextWriter output)
		{
			output.Write (Screen ());
			string line;
			while (!Ended && (line = input.ReadLine ()) != null) {
				line = line.Trim ();
				if (line.Length == 0)
					continue;
				var command = line.Split (' ', 2);
				var rest = command.Length > 1 ? command [1].Trim () : "";
				try {
					switch (command [0]) {
					case "tap":
						var target = Word (ref rest);
						Tap (target, rest.Length > 0 ? int.Parse (rest) : (int?) null);
						break;
					case "hold":
						var held = Word (ref rest);
						Hold (held, rest.Length > 0 ? int.Parse (rest) : (int?) null);
						break;
					case "notification":
						TapNotification (int.Parse (rest));
						break;
					case "type":
						var field = Word (ref rest);
						Type (field, rest);
						break;
					case "back":
						Back ();
						break;
					case "menu":
						Menu (Word (ref rest));
						break;
					case "look":
						break;
					case "quit":
						return 0;
					default:
						output.WriteLine ("commands: tap ID [N] | hold ID [N] | type ID TEXT | back | menu ID | notification N | look | quit");
						continue;
					}
				} catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException) {
					output.WriteLine ("? " + e.Message);
					continue;
				}
				WaitIdle ();
				if (Ended)
					break;
				output.Write (Screen ());
			}
			output.WriteLine (Crash != null ? "(the app stopped: " + Crash.GetType ().Name + ": " + Crash.Message + ")" : "(the app has ended)");
			return Crash != null ? 1 : 0;
		}

		/// <summary>The first word of a command's arguments, or a "quoted text".</summary>
		static string Word (ref string rest)
		{
			string word;
			if (rest.StartsWith ("\"", StringComparison.Ordinal) && rest.IndexOf ('"', 1) is int end && end > 0) {
				word = rest.Substring (1, end - 1);
				rest = rest.Substring (end + 1).Trim ();
			} else {
				var parts = rest.Split (' ', 2);
				word = parts [0];
				rest = parts.Length > 1 ? parts [1] : "";
			}
			return word;
		}
	}
}
