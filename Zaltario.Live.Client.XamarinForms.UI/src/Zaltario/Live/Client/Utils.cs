using System;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client
{
	/// <summary>
	/// Helpers shared by the presentation models (IPmBase) and the pages.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Shows what is known of an unavailable point-of-sale adapter in an alert.
		/// </summary>
		public static void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
		{
			var s = PmStrings.Default;
			var message = String.Format("{0}: {1}\n{2}: {3}\n{4}: {5}\n{6}: {7}\n{8}: {9}",
				s[StringId.PosId], adapter.PosId,
				s[StringId.PosCode], adapter.PosCode,
				s[StringId.Address], adapter.Address,
				s[StringId.Description], adapter.Description,
				s[StringId.ErrorDescription], adapter.ErrorDescription);
			PmApplication.ShowAlertMessage(s[StringId.UnavaliableAdapterInfo], message);
		}

		/// <summary>
		/// Gives a pushed page the localized back button title.
		/// </summary>
		public static void SetNavigationBackButtonAndDefaults(this Page page)
		{
			NavigationPage.SetBackButtonTitle(page, PmStrings.Default[StringId.Back]);
		}
	}
}
