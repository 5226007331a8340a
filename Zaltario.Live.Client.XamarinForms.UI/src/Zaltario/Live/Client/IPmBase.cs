/*
 * Contract pairing a settable array of unavailable adapters with an event and a per-adapter
 * details call.
 */
using System;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client
{
	public interface IPmBase
	{
		UnavaliableAdapter[] UnavaliableAdapters { get; set; }
		void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter);
		event EventHandler UnavaliableAdaptersChanged;
	}
}
