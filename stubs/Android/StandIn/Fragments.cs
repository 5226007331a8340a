// Stand-in for Android's fragments, shared by the framework's (Android.App) and AndroidX's classes: a
// fragment is attached to its activity's fragment manager; a DialogFragment shown through it makes its
// dialog (OnCreateDialog, then OnCreateView as the dialog's content) and shows it over the activity on the
// next turn of the main thread, as a committed transaction does; dismissing it takes it down again.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.StandIn
{
	public abstract class HostedFragmentManager : Java.Lang.Object
	{
		readonly List<(HostedFragment Fragment, string Tag)> added = new List<(HostedFragment, string)> ();

		protected HostedFragmentManager (Activity activity)
		{
			Activity = activity;
		}

		internal Activity Activity { get; }

		internal void Add (HostedFragment fragment, string tag) => added.Add ((fragment, tag));
		internal void Remove (HostedFragment fragment) => added.RemoveAll (entry => entry.Fragment == fragment);
		internal HostedFragment Find (string tag) => added.LastOrDefault (entry => entry.Tag == tag).Fragment;
	}

	public abstract class HostedFragment : Java.Lang.Object
	{
		internal HostedFragmentManager Manager;

		public Activity Activity { get; private set; }
		public View View { get; private set; }
		public string GetString (int resId) => Activity.GetString (resId);

		public virtual void OnAttach (Activity activity) {}
		public virtual void OnCreate (Bundle savedInstanceState) {}
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnStart () {}
		public virtual void OnResume () {}
		public virtual void OnPause () {}
		public virtual void OnStop () {}
		public virtual void OnDestroy () {}

		internal void HostAttach (HostedFragmentManager manager, string tag)
		{
			Manager = manager;
			Activity = manager.Activity;
			manager.Add (this, tag);
			OnAttach (Activity);
			OnCreate (null);
		}

		internal View HostCreateView () => View = OnCreateView (Activity.LayoutInflater, null, null);

		internal void HostDestroy ()
		{
			OnPause ();
			OnStop ();
			OnDestroy ();
			Manager?.Remove (this);
		}
	}

	public abstract class HostedDialogFragment : HostedFragment, IDialogInterfaceOnCancelListener
	{
		public Dialog Dialog { get; private set; }
		public bool ShowsTitle { get; private set; } = true;

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (Activity);
		public virtual void OnCancel (IDialogInterface dialog) {}
		public virtual void OnDismiss (IDialogInterface dialog) {}

		internal void HostSetStyle (bool noTitle) => ShowsTitle = !noTitle;

		internal void HostShow (HostedFragmentManager manager, string tag)
		{
			Host.Post (() => {
				HostAttach (manager, tag);
				// OnCreateDialog comes before OnCreateView, which may already use Dialog.
				Dialog = OnCreateDialog (null);
				var view = HostCreateView ();
				if (view != null)
					Dialog.SetContentView (view);
				Dialog.CancelListener = this;
				Dialog.DismissEvent += (sender, e) => {
					OnDismiss (Dialog);
					HostDestroy ();
				};
				OnStart ();
				Dialog.Show ();
				OnResume ();
			});
		}

		public void Dismiss () => Dialog?.Dismiss ();
	}
}
