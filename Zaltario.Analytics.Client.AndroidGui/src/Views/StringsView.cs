/*
 * Supplies localized text to PmStrings by answering its ResolveStringRequested event. Nine string
 * ids map to Android string resources. Any other id uses the text of its StringValueAttribute for
 * the language in PmPreferences.Default, or its enum name when it has no such attribute.
 * Initialize makes one instance, which is read through Default.
 */
using System;
using System.Reflection;
using System.Text;
using Android.Content;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
	public class StringsView
	{
		#region Static

		private static StringsView _Default;

		public static StringsView Default
		{
			get 
			{
				if (_Default == null)
				{
					throw new Exception("StringProviderView not initialized. Call Initialize() first.");
				}
				return _Default;
			}
		}

		public static void Initialize(Context context)
		{
			if (_Default != null)
			{
				throw new Exception("StringProviderView already initialized");
			}
			_Default = new StringsView(context);
		}
		#endregion

		private Context _Context;

		/// <summary>
		/// The constructor is public and subscribes to PmStrings.Default, so every instance made
		/// here, not only the one from Initialize, answers string requests.
		/// </summary>
		public StringsView (Context context)
		{
			_Context = context;

			PmStrings.Default.ResolveStringRequested += OnResolveStringRequested;
		}

		/// <summary>
		/// Maps each StringId that has an Android string to its resource, for the current locale.
		/// </summary>
		string OnResolveStringRequested (StringId s)
		{
			switch(s)
			{
				case StringId.UpdateDownloadedButFailedToStart: return _Context.GetString(Resource.String.UpdateDownloadedButFailedToStart);
				case StringId.TryAgain: return _Context.GetString(Resource.String.TryAgain);
				case StringId.UpdateDownloadFailed: return _Context.GetString(Resource.String.UpdateDownloadFailed);
				case StringId.ConnectionSuccessful: return _Context.GetString(Resource.String.ConnectionSuccessful);
				case StringId.SendLog: return _Context.GetString(Resource.String.SendLog);
				case StringId.SendLogLabel: return _Context.GetString(Resource.String.SendLogLabel);
				case StringId.SendLogDefaultText: return _Context.GetString(Resource.String.SendLogDefaultText);
				case StringId.YouCanSpecifyTheDescriptionOfTheProblem: return _Context.GetString(Resource.String.YouCanSpecifyTheDescriptionOfTheProblem);
				case StringId.Send: return _Context.GetString(Resource.String.Send);
				// The others have no Android string: their text is the one StringId stores.
				default:
					// Reflection finds the enum field named like the value and reads its
					// StringValueAttribute, if it has one.
					var stored = typeof(StringId).GetField(s.ToString()).GetCustomAttribute<StringValueAttribute>();
					// Without the attribute the enum name itself becomes the text.
					return stored == null ? s.ToString() : stored.GetValue(PmPreferences.Default.Language);
			}
		}
	}
}
