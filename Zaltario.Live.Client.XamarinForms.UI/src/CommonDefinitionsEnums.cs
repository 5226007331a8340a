/*
 * Declares shared enums, delegates and one interface that name screens, connection callbacks, log
 * event kinds, list row kinds, string keys and languages. Nothing here holds state or runs logic.
 * Every enum takes implicit values from zero in declaration order, so default(T) is the first
 * member and reordering members changes their numbers.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace Zaltario.Live.Client.XamarinForms.UI
{
	public enum ActivityId
	{
		TotalByWaiters, 
		WaiterSummary,
		WaiterPanel,
		TotalByPaymentType,
		ItemsSales,
		ItemGroupsTurnover,
		WaiterReceipts, 
		TableReceipts, 
		TotalTurnoverTimeChart,
		PeriodStatistics,
		GlobalPreferences,
		CaptureBarcode, 
		TableInfoData, 
		TableOrder,
		EventLog,
		Main,
		Pairing
	}

	public delegate void ConnectedEventHandler();

	/// <summary>
	/// Each handler must assign retry before returning; with several handlers attached, the invoker
	/// receives only the value set by the last one called.
	/// </summary>
	public delegate void DisconnectedEventHandler (out bool retry);

	public enum ConnectionServerType
	{
		Primary,
		Secondary
	}

	public delegate void ConnectionServerTypeChangedEventHandler (ConnectionServerType serverType);

	public enum ConnectionStatus
	{
		Connected,
		Disconnected
	}

	public enum EventType
	{
		IssueOrderEvent,  
		ReceiptEvent,  
		InvoiceEvent,  
		CashInvoiceEvent,  
		CancelItemEvent,  
		CancelOrderEvent,  
		CancelReceiptEvent,  
		CancelInvoiceEvent,  
		CancelCashInvoiceEvent,
		/// <summary>
		/// Declared last, so it is 9, while default(EventType) is IssueOrderEvent (0) rather than
		/// this member.
		/// </summary>
		UndefinedEvent
	}

	public interface IDeviceIdProvider
	{
		 string GetDeviceId ();
		 string GetDeviceName ();
	}

	/// <summary>
	/// Shares names with ActivityId but not values: TotalByPaymentType is 0 here and 3 there, and
	/// ItemSales is spelled differently from ItemsSales, so map between the two explicitly rather
	/// than by casting or name parsing.
	/// </summary>
	public enum MainMenuType
	{
		TotalByPaymentType, 
		TotalByWaiters, 
		TableInfoData, 
		ItemSales, 
		ItemGroupsTurnover, 
		PeriodStatistics, 
		TotalTurnoverTimeChart,
		EventLog
	}

	public enum PeriodStatisticsType
	{
		TopItemByAmount,
		TopItemByQuantity,
		TopReceiptByAmount,
		TopWaiterByTurnover,
		TopTableByTurnover,
		TopTableByUncharged,
		TopTableByCurrentOpenTime,
		GuestCount
	}

	public enum PmItemGroupsTurnoverItemType
	{
		Regular,
		Total,
		Header
	}

	/// <summary>
	/// Unlike the group-turnover row kinds, Header comes first here, so 0 and
	/// default(PmItemsSalesItemType) mean Header.
	/// </summary>
	public enum PmItemsSalesItemType
	{
		Header,
		Regular,
		Total
	}

	public enum PmReceiptListItemType
	{
		Regular, 
		Total
	}

	public enum PmTableInfoDataItemType
	{
		Regular,
		Total
	}

	public enum PmTableOrderItemType
	{
		GroupHeader, 
		WaiterHeader, 
		Item,
		Total
	}

	public enum PmTotalTurnoverTimeChartItemType
	{
		Regular, 
		Total
	}

	public enum StringId
	{
		PairingErrorTitle,
		PairingErrorMessage,
		MalformedServerAddress,
		NotAppBarcode,
		NoBarcodePresent,
		InvalidBarcodeContent,
		ConfirmUnpair,
		Ok,
		Cancel,
		Confirm,
		Back,
		Yes,
		No,
		Paired,
		CommunicationError, 
		ConnectionErrorTryAgain,
		ConnectionErrorCancel,
		UpdateDownloadedButFailedToStart,
		TryAgain,
		UpdateDownloadFailed,
		ConnectionSuccessful,
		UpdateRequired,
		UpdateAvailable,
		Unpair,
		Group,
		Total,
		AllPointsOfSale,
		AdapterUnavailable,
		TotalByPaymentType,
		TotalByPaymentTypeDetail,
		TotalByWaiters,
		TotalByWaitersDetail,
		TableInfoData,
		TableInfoDataDetail,
		ItemSales,
		ItemSalesDetail,
		ItemGroupsTurnover,
		ItemGroupsTurnoverDetail,
		PeriodStatistics,
		PeriodStatisticsDetail,
		TotalTurnoverTimeChart,
		TotalTurnoverTimeChartDetail,
		EventLog,
		EventLogDetail,
		ItemSalesQuantity,
		ItemSalesAmount,
		EventLogDetailTable,
		NumberOfGuests,
		AppName,
		GroupItems,
		UnavaliableAdapterInfo,
		Address,
		PosCode,
		PosId,
		Description,
		ErrorDescription
	}

	public enum SupportedLanguage
	{
		English,
		Serbian
	}
		
	public enum TotalByPaymentTypeItemType
	{
		Regular,
		Header,
		Total,
		Charged,
		Uncharged,
		Discount,
		CancelledBills,
		CancelledItems
	}

	public enum TotalByWaitersItemType
	{
		Regular,
		Header,
		Total
	}

	/// <summary>
	/// Same members in the same order as TotalByPaymentTypeItemType, so equal names have equal
	/// values, e.g. Discount is 5 in both.
	/// </summary>
	public enum WaiterSummaryItemItemType
	{
		Regular,
		Header,
		Total,
		Charged,
		Uncharged,
		Discount,
		CancelledBills,
		CancelledItems
	}
}
