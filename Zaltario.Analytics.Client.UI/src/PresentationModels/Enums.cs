/*
 * Declares the enums the presentation models share: the display languages, the two server kinds,
 * the screen ids and the text ids. ApplicationView.ResolveActivity turns each ActivityId into an
 * Android activity type. StringsView turns each StringId into text, either from an Android string
 * resource or from the StringValue attribute on the member. For the attribute, it reads the value
 * for PmPreferences.Default.Language.
 */
namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// Each member has a matching named property on StringValue. A new language needs both a member
    /// here and a value on every StringValue attribute.
    /// </summary>
    public enum SupportedLanguage
    {		
		/// <summary>
		/// English is 0 and Albanian is 3; each name must match a StringValue property of the same
		/// name.
		/// </summary>
		English,
		Serbian,
		Macedonian,
		Albanian
	}
	
	/// <summary>
	/// The two kinds of server address a connection can use.
	/// </summary>
	public enum ConnectionServerType
	{
		Primary,
		Secondary
	}
	
	/// <summary>
	/// Handlers receive only the new server type, not the previous one.
	/// </summary>
	public delegate void ConnectionServerTypeChangedEventHandler(ConnectionServerType serverType);
	
	/// <summary>
	/// Values are implicit from 0 in declaration order. Inserting or reordering members changes the
	/// number of every member after it, which matters anywhere these values are stored or passed as
	/// ints.
	/// </summary>
	public enum ActivityId : int
	{
		/// <summary>
		/// ApplicationView.ResolveActivity has a case for each of these eleven members, so none of
		/// them currently reaches its throwing default.
		/// </summary>
		TotalByWaitersTabs,
		/// <summary>
		/// WaiterSummaryActivity parses the string extras WaiterId, WaiterName, RangeType,
		/// RangeFrom and RangeTo. It throws if any of them is missing or malformed, or if WaiterId
		/// is -1, so a request for this id needs all five values.
		/// </summary>
		WaiterSummary,
		TotalByPaymentTypeTabs,
		ItemsSalesTabs,
		ItemGroupsTurnoverTabs,
		TotalTurnoverTimeChartTabs,
		PeriodStatisticsTabs,
		GlobalPreferences,
		/// <summary>
		/// Resolves to Zxing.CaptureActivity; when that activity is started for a result, it
		/// returns the text under PmPairing.BARCODE_CONTENT_PARAM_NAME with Result.Ok.
		/// </summary>
		CaptureBarcode,
		/// <summary>
		/// Main is 9 and Pairing is 10, the last two values; a new screen id belongs after Pairing.
		/// </summary>
		Main,
		Pairing
	}
	
	/// <summary>
	/// Values are implicit from 0 in declaration order, so new members belong at the end. Each
	/// attribute supplies one stored string per SupportedLanguage. The strings are kept as they are
	/// and must not be edited by hand.
	/// </summary>
	public enum StringId : int
	{		
		/// <summary>
		/// PairingErrorTitle is 0. For members like this one, StringsView finds the field by
		/// s.ToString() through reflection and reads the attribute's value for the current
		/// language.
		/// </summary>
		[StringValue(English = "EE3B9D&5RzC36xs5xTflJqcNPP1a0odvzSNm/P+uupoiiH8yWGQ==", Serbian = "GbByuI80/ckWCE7AqMWBoia0zGCChoMEC1QnnA6/j/bZLkwZAPP2PA==", Macedonian = "OQY/gL7h8mGIqzfy4DV0fEtajDkED1LkBA6Nxke9mnDlm68VyyccvQ==", Albanian = "8OjCnSJNnEejHmDaJqm63fAh+QZQXe289tU82UkJXuam4zgefQ==")]
		PairingErrorTitle,
		
		[StringValue(English = "LzZBLPIRTgzwwyKvdUywYG1Z5Uwdf2tCclQ9oVyzPSjtBXoWmb/GOvfpYM32tWIhfK1Bzqns69T3+sZRKKHGJTOKAvU=", Serbian = "D37kNyBpZ2JwHvI+jm8v2l3YRxKG1Nm9S3OUl/l10IydmBUgkr52FOy6K8rIReCa3CoZr9+uevnGAgsP7/50SoqDgR4ZwA/CHqeByg==", Macedonian = "NQzZI8qDKiYTm15uM/i9kKHx7Au21U8a1j3LvWzuDbxjmf0DcZJttUR00Qfv6e4/MWo8avNts/LTMnL3P31k/eKDsr+4emSD3OTDk2dTkEs+I/B4Dk9/aRAquZXL+SwK2cdTX7m2oyU=", Albanian = "qXrh0ZM8+7XmGI5XdazszCaENKJX4VZBGWU5ur/1ecQdCY6/wCDDa37l1vwteCMqILF8jpwVS30ePZjteTlNnbk6sNKOms7Gqb+N6QJvdbnfRckmXokKaQ192v8GnCBFlZj0Vr8olGE=")]
		PairingErrorMessage,
		
		[StringValue(English = "VaE4ogC8j2sCoh81p8oFEQ1NgdXFI8hNUqVqqCZq+ldNv4T/rOseKQ==", Serbian = "lrhawUggMaAGQLKTGZU2lLRRRMCqqn9ks90YHkOKazOTsrMVi4LeBA==", Macedonian = "qlDIfFRXny4HWphlkCHRYEPYOxCrxzX9vuk0GvvTY/m3JZB7ARyFGw==", Albanian = "5NEFaT0tWhg7hf9jNp5Ggnik9t8rO6grQ65a5/MMeYczaM0hdDENLQ==")]
		MalformedServerAddress,
		
		[StringValue(English = "nEo1kA1qqOU2e9bSD/JJ5XQrXließvwdr7ktHjdjwbU=", Serbian = "NtiJx4Oas7piZseP4ZEfW77ddidzW/Yc49mXSBjvPF8UXeGxfCYtzA==", Macedonian = "fIBMIX5It2OScPEehDImUMn4dKblwcqqKC0aoIpfL31B9glakxgT7A==", Albanian = "iDfGivT4kiIJYE60RW9NmHu3YmbFYUrhrINxT2sO/yT5FMNm+VZ6Pg==")]
		NotGaBarcode,
		
		[StringValue(English = "+wEJWzo4D42Y4lZ+sxGWCg==", Serbian = "K5XnfxpI1YaMogNEg8CosA==", Macedonian = "3eySziMCvKbJvwLKh9/8Rw==", Albanian = "Tydo0X+l6sUSBFptuo8nrQ==")]
		InvalidBarcodeContent,
		
		[StringValue(English = "w4cxyXJsK53tmyUmValxQlVvLF9RM9ewwfEC3OTG1ujy0D8Npolhy17qOEYPfvgFTLRf/LkzJ0ZF9Cs6nmRQmruJB/bB2PeGHUUnbt/QBIZql1jxUXWY4wTwZTpPV5WWHf/RKuXPKmJumXOw64Hd8amNkaHuRAxu7daPV2jPDP3mO2UkWXa5DHFwbtJg1VQI", Serbian = "461O2Kcvve54WIGYfAuI3rEHJBkeumWrP/UWLmNjs3cITsk9I+luNQi4xCQJwqwkT6tRIde5Y32T9pIZ+TNLZiF3Ah0uL3OpSiTFGG/ncG8+6oUkuf/6SYuZw2Zxm+NJMMNL81vJq4SglXZ3Qm4DS05GZoKUVLbXJGtXXUzss0XiI4MnK3cI7R2FVzHHba7G", Macedonian = "RP679OedIN70oPCgZwtwAUO902IRLGCa4r940HLVRYOzv0WqG7JOsqKmDBJsyC0Y0ZBK9HXKtVf01xncbpgv+CkTpTwL0/DiWtG9UhbxVog7KPxifsT4kiKlEaCcuEp3+qU4Wl4d4XrJ6/iQywizJPDY/akYCDtT2c87WU2Gu6NQJqEOkpNehoNtZH3wxGdc", Albanian = "qGh4i/3JCy7ZnOZgiLMjBZaH2faZVnNog2lTgwGD8Ggl4bqDhMm6jfbpLdn1JNsmxmo8JUV/iBJt4BC4TBt8P33kWyrdz8R2q/3+/SzLWSYsmMgCCm+brnTp/A5kkVAMgEXdCn6t2jZwHIok62Szl5xjJNHxoNyH6CLW2ZuuCd3Ub7Z0rnhru9YgCfwDTom9")]
		ConfirmUnpair,
		
		[StringValue(English = "JOC7aTmLWkoAmfTI+wLzVw==", Serbian = "Q0V4BTXQbE8WHdmgtF6S3Q==", Macedonian = "oEKHfpyk//CWvEssb7tlTA==", Albanian = "Z1tPoXj5wIZEOvPjvAMW4w==")]
		Ok,
		
		[StringValue(English = "MHxXogHfOAPF2005njK+2Q==", Serbian = "0MISotPd4Wz815hmvSIpeA==", Macedonian = "/p+WNpy+Usgt3bDR2M3/rQ==", Albanian = "OvhApC1O84sdHxmrBHyhMw==")]
		Cancel,
		
		[StringValue(English = "oOqysYPtFZB6kU15Q2PNfQ==", Serbian = "QYCp+mPIN0v5klWlg3dVsA==", Macedonian = "Rv/ymhoASVN8UrK/yOXJsg==", Albanian = "TuJ5JvIVaeefR4M/4CcZcg==")]
		Confirm,
		
		[StringValue(English = "/yIPH4i6MhuNYp6Y4I6G2Q==", Serbian = "CvnT6xJ9xxGyFsERLSDMtg==", Macedonian = "JT1rWmxEYN2butMOHsm7rg==", Albanian = "OlxDQyrHKKvqGEe5li1uFg==")]
		Back,
		
		[StringValue(English = "qyNLKHmp3Sg5EvzMAmWZTA==", Serbian = "zJd+4ZaI+OES09eAtzznqw==", Macedonian = "IQiUkbb1nSjW+N4Ckq2Xzw==", Albanian = "iHtWncHE29zq8OKlHoRNUQ==")]
		Yes,
		
		[StringValue(English = "DSW6ncB/1DBpzwdhA2z7cQ==", Serbian = "D4heVVRO90pdc/xC/YID0Q==", Macedonian = "V0d75o383kz/kXoglxqosQ==", Albanian = "t3kE6ProiRaTQ7G8GE+kLg==")]
		No,
		
		[StringValue(English = "h+Y4srjThyP9RlEt6OiNVA==", Serbian = "S9YE5C5I8bURyZKQGgljIA==", Macedonian = "UvEMqZjUdJBcGMhIXH7qzQ==", Albanian = "yYQdIpEUhxp53EtgHvVfzQ==")]
		Paired,
		
		[StringValue(English = "36mYsIzUzdlwdyYa7ex4aQ==", Serbian = "3iFm/XS3Kr2fL8Xl+serXw==", Macedonian = "xdpnJqzYfRNp3gOYSxnFlA==", Albanian = "fcO5tYi5tvmwvW0VIj6Ong==")]
		CommunicationError,
		
		[StringValue(English = "KNbWpsGFg3xJU5k7LtVKSoi0ImfrauXk1IVcXe1yzZ8=", Serbian = "WcKl+l/PSeJVdf1m8iPuFv/0CUHuiqnDR1z/odtwWtQGYMqlCTlfIQ==", Macedonian = "teQHWnW3Ji89AHMK7Eh034sISgYxlsnIRrYzHQDTCeg1HerctGv1+w==", Albanian = "ry0Er0cySG/w7GZryf8f046pn6lmS+OIXwBEEc8Ozte5GX2f/L3rhQ==")]
		ConnectionErrorTryAgain,
		
		[StringValue(English = "A8Qf3aw3zkVbdJuwHCO4XV0MnyaW1uNTzruHYV3HwsY=", Serbian = "yBdo6dO2+n+dRxKdgwvzLuuzyypjlj5D8900kSECNw0b8e9yYlRjCQ==", Macedonian = "4xNRsADbaC581FGRADnw+7YuOsBN4Nqjs5PmTxY7Yv+BKPZ/do9CxA==", Albanian = "2o91qoRi5yyZrpqsnIloqFXLCWcFiNqto9mTUfsdOl4Kdv6EQBqTkw==")]
		ConnectionErrorCancel,

		/// <summary>
		/// These four members carry no StringValue attribute, so they have no per-language string
		/// here.
		/// </summary>
		UpdateDownloadedButFailedToStart,

		/// <summary>
		/// TryAgain is 17; like the other members without an attribute, it must have a case in
		/// StringsView.OnResolveStringRequested to show real text, or the member name itself is
		/// returned.
		/// </summary>
		TryAgain,

		UpdateDownloadFailed,

		ConnectionSuccessful,
		
		/// <summary>
		/// UpdateRequired is 20 and takes its text from the attribute again, as do the members
		/// after it down to MinCharsProblemDesc.
		/// </summary>
		[StringValue(English = "88CD31RVYcYV5h2HKIX0bRMh/OQtCVXqMk8oCJquKB9+ksyhEnWGdm+EjbHuPZ7gJO2arfDJUWIpDoWlgMviBzIxk1tFXMNSRBbaw9a1SBHdhJadHrMhz1fdniRVcAcW6/VNxJNdyKOYxhG5+YO3fi/UWwSWkfOquEkJWUZzXJf7mtH+BtCO+Ktz9FzyGBu7Y0h1M7D5cvgERw==", Serbian = "D+/dqTw6CbJ+tPZCLlsJG1QTCpk9C/wmgfNEEypNALUChPKahhCT+5pWIoymDTUkapUU9fbBC6I7B5xKbnPQU5kNP2C9pQ==", Macedonian = "PvrdYgaFVzZJlrZ5ZnARjYur9yffnJg3TBiikQrDYkyQzb/Wgrnt05uvaX+SVAggHIhsQmmXYK36lbvl0OV86mYAVxL5PcplFUl/qe7Zd1DlFG/3hBT07VvgsQxSK6hTZ9U3WushRCdBN9bE3jtFLbcGRAHGGBeN4V5schKDB8YznBQGIClLSWhY47Emf47O", Albanian = "9ct8eJZrtXiUnWjqHThsTlBRFNW2gywmjE/g2wLMrh0WmmO+i1cBO2FmSddgot/WyKYHgUAY0K19wSTjDjsFfQWqifjKwMfWj87I6xeAReTINip/zL0ubn5dz5e6PCoT0NkspeyCUtMsnFJIsee5E2eIPYJ7gKA8xCMFgjGVf6zIUdRGNGchYf5aR3jTYk76")]
		UpdateRequired,
		
		[StringValue(English = "CCKkJM5sGmkCTzGjy37L/W90G3XrvK2APKvAIgX0dsxqPRzlCIfoBnH6/XbThLGcAaHfEUD4rMqoO6fn1Xhr9g==", Serbian = "+FbB1/JxQiSXKtM5EUisZWAiUwZaI6cNcJZLNCXMEtjwu+8L6nBNVv4XCLuwQcxf6Dr6h+2NW0w4pJ3LyDS4yA==", Macedonian = "Bly4ggc40T+tUkP7woG8QUf08vXPa/SQYlwx7T1pQSW9cdtVAsdvDbKAVqNz8P1fJ/a1vH/zJDJ27qsN8508PQ==", Albanian = "yQmxLWqHjnesLJOoNkSliEfO62R3/sBTb/EkH2YQQdjAOMzUKSjG9m1lASQHf84+1zHiodYF7yFb8QpXUmZvew==")]
		UpdateAvailable,
		
		[StringValue(English = "mOuP8kai7SPGE1fOn0koLQ==", Serbian = "pUw+i3ktoScXl0aev864Pg==", Macedonian = "zImCl6TNP72VgGVDzy2n9A==", Albanian = "OIa6vCjEZEmms00S1NXsMg==")]
		Unpair,
		
		[StringValue(English = "yJlH0TAh9zWuqDcORx3RiC+Mq+OPBYHZHEahkGl8hphSvAZV7y/Erw==", Serbian = "oou0eP0irpG2/cM6iN+5Z96aIRzz5O0E2/iWk8acOCAk26kEs68EAA==", Macedonian = "ZFzCw6CneARAxi7lwOHcT9ZV/JCSkTNjke1cgq64h3z27D37WLRjYA==", Albanian = "KtaT/DRiDURvKOQC0YxPJ7Ehkijp4KLEupMICo5pf81v6OOBDDlYCQ==")]
		RemoveCurrentAccount,
		
		[StringValue(English = "S76gYrDpuXAlnOVwlvClQQ==", Serbian = "fsgVNs2EkIJuImzW3VFIQw==", Macedonian = "NWT04h6YOZRHcHv7U60WgQ==", Albanian = "qKNqKGEZxzg2z37FzTSiAw==")]
		AccountOptions,
		
		[StringValue(English = "xxjyf9EQjnjrYgs/+NPH6g==", Serbian = "5baoYkGpC7zctLYRMZCFkA==", Macedonian = "xre15lslmz4tuY7c3W3HEA==", Albanian = "VEeFezHTGKMMjXbWOj4l/Q==")]
		ChooseCurrentAccount,
		
		[StringValue(English = "qD4uBY2dRzCrYCmTCtZVMw==", Serbian = "+lGBPYWYMx2QcpMudfHvpA==", Macedonian = "1JO8YfOClkt3Zjx4FLvWVA==", Albanian = "wt8jlrK8zjqI19llDJV5dA==")]
		DeleteAccount,
		
		[StringValue(English = "c43UpVg2lFOjSScvUE90QA==", Serbian = "IrZOxT7wsD9DEadZ3m3ukg==", Macedonian = "DLz5H3EavM7+DNuMK1/8XQ==", Albanian = "WOyGah2yBxpy0MP/qY6sUA==")]
		ProblemDescription,
		
		[StringValue(English = "PYJagwKvO7jH5uO81Qdq5A==", Serbian = "5rnkvMoH87o9na96M3p4UA==", Macedonian = "eyXCaXsKb/fUxWVxibGA9Q==", Albanian = "nIn6SU/5HPwBw5J9rOtEUw==")]
		MinCharsProblemDesc,

		/// <summary>
		/// SendLog is 29 and starts the last run of members without an attribute; StringsView maps
		/// each of these five to the Android string resource of the same name.
		/// </summary>
		SendLog,

		SendLogLabel,

		SendLogDefaultText,

		YouCanSpecifyTheDescriptionOfTheProblem,

		/// <summary>
		/// Send is 33, the last value; a new member belongs after it, so that the earlier numbers
		/// stay unchanged.
		/// </summary>
		Send
	}
}
