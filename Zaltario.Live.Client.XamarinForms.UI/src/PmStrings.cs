/*
 * Resolves display strings by StringId through a handler attached to ResolveStringRequested, kept
 * as one shared instance created by Initialize. The indexer returns "#error" when no handler is
 * attached. If several handlers are attached, the result comes from the last one invoked.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Live.Client.XamarinForms.UI
{
	public class PmStrings : PmBase
	{
		#region Singleton Implementation
		private static PmStrings _Default;
		public static PmStrings Default
		{
			get
			{
				if (_Default == null)
				{
					throw new Exception("PmStrings not initialized. Call Initialize() first.");
				}
				return _Default;
			}
		}
		public static void Initialize()
		{
			if (_Default != null)
			{
				return;
			}
			_Default = new PmStrings();
		}
		#endregion

		#region Constructor
		private PmStrings()
		{
		}
		#endregion

		#region String Properties
		public string this[StringId s]
		{
			get
			{
				if (ResolveStringRequested!=null)
				{
					return ResolveStringRequested.Invoke(s);
				}

				return "#error";
			}
		}
		#endregion

		#region Platform Specific Properties
		public delegate string ResolveStringRequestedEventHandler(StringId s);
		public event ResolveStringRequestedEventHandler ResolveStringRequested;
		#endregion
	}
}
