using System;
using System.Text;
using Android.Content;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
	/// <summary>
	/// Singleton that answers PmStrings text requests with Android string resources for the current
	/// locale.
	/// </summary>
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
		/// Public although Initialize exists: each extra instance adds another handler to
		/// ResolveStringRequested.
		/// </summary>
		public StringsView (Context context)
		{
			_Context = context;

			PmStrings.Default.ResolveStringRequested += OnResolveStringRequested;
		}

		/// <summary>
		/// Maps each StringId to its resource; adding a StringId needs a case here, or the text
		/// falls to the default branch.
		/// </summary>
		string OnResolveStringRequested (StringId s)
		{
			switch(s)
			{
				case StringId.Main_AccessControl: return _Context.GetString(Resource.String.main_access_control); 
				case StringId.Main_ApplicationInformation: return _Context.GetString(Resource.String.main_application_information); 
				case StringId.Main_Events: return _Context.GetString(Resource.String.main_events); 
				case StringId.Main_MyAccessIds: return _Context.GetString(Resource.String.main_my_access_ids); 
				case StringId.Main_NoAccount: return _Context.GetString(Resource.String.main_no_codes); 
				case StringId.Main_ReAuthenticateReadout: return _Context.GetString(Resource.String.main_re_authenticate_readout); 
				case StringId.Main_Reports: return _Context.GetString(Resource.String.main_reports); 
				case StringId.Main_TicketTest: return _Context.GetString(Resource.String.main_ticket_test); 
				case StringId.Main_TouchAndScan: return _Context.GetString(Resource.String.main_touch_and_scan); 
				case StringId.Main_TtTd: return _Context.GetString(Resource.String.main_tt_td); 
				case StringId.Mne_TotalAccessTXT: return _Context.GetString(Resource.String.mne_total_access_txt); 
				case StringId.Mne_TotalCheckOutTXT: return _Context.GetString(Resource.String.mne_total_check_out_txt); 
				case StringId.Mne_TotalCheckUTTXT: return _Context.GetString(Resource.String.mne_total_check_ut_txt); 
				case StringId.Mne_TotalCardsTXT: return _Context.GetString(Resource.String.mne_total_cards_txt); 
				case StringId.Mne_TotalCashTXT: return _Context.GetString(Resource.String.mne_total_cash_txt); 
				case StringId.Mne_TotalChips100TXT: return _Context.GetString(Resource.String.mne_total_chips100_txt); 
				case StringId.Mne_TotalChips1TXT: return _Context.GetString(Resource.String.mne_total_chips1_txt); 
				case StringId.Mne_TotalChips50TXT: return _Context.GetString(Resource.String.mne_total_chips50_txt); 
				case StringId.Mne_TotalChipsTXT: return _Context.GetString(Resource.String.mne_total_chips_txt); 
				case StringId.Mne_TotalHandpayTXT: return _Context.GetString(Resource.String.mne_total_handpay_txt); 
				case StringId.Mne_TotalManDifferenceTXT: return _Context.GetString(Resource.String.mne_total_man_difference_txt); 
				case StringId.Mne_TotalPointsTXT: return _Context.GetString(Resource.String.mne_total_points_txt); 
				case StringId.Mne_TotalReadingTXT: return _Context.GetString(Resource.String.mne_total_reading_txt); 
				case StringId.Mne_TotalTicketsTXT: return _Context.GetString(Resource.String.mne_total_tickets_txt); 
				case StringId.PeriodStatistics_Access: return _Context.GetString(Resource.String.period_statistics_access);
				case StringId.PeriodStatistics_CheckOut: return _Context.GetString(Resource.String.period_statistics_check_out);
				case StringId.PeriodStatistics_CheckUt: return _Context.GetString(Resource.String.period_statistics_check_ut);
				case StringId.PeriodStatistics_Cash: return _Context.GetString(Resource.String.period_statistics_cash);
				case StringId.PeriodStatistics_Chips: return _Context.GetString(Resource.String.period_statistics_chips);
				// Unmapped ids return a visible marker text instead of throwing, so a missing
				// mapping shows on screen rather than crashing.
				default: return "#invalid: " + s.ToString();
			}
		}
	}
}
