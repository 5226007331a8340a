/*
 * Defines the string keys and permitted string values of printer settings as public constants.
 * Keys are named PARAM_* and their values VALUE_*. They are grouped by transport (named pipe,
 * serial, parallel, USB, file, Bluetooth, TCP/IP), then by output options, column counts, firmware
 * versions, code pages and driver names. Because they are const, each value is copied into every
 * assembly that uses it at compile time. Changing a string therefore means rebuilding those
 * assemblies, and settings already stored under the old text stop matching.
 */
namespace PrintingService
{
	/// <summary>
	/// Has no fields or methods besides the constants below. Several constants share the same text,
	/// so a stored value cannot reveal which constant produced it.
	/// </summary>
	public class PrinterParameterConsts
	{
		/// <summary>
		/// Key whose value chooses the transport. Its values are the eight VALUE_PORT_TYPE_*
		/// constants in this class (NAMEDPIPE, COMPORT, LPTPORT, USBPORT, USBPORT_TM, FILE,
		/// BLUETOOTH, TCP_IP), each placed next to the keys named for that transport.
		/// </summary>
		public const string PARAM_PORT_TYPE = "PORTTYPE";
		public const string VALUE_PORT_TYPE_NAMED_PIPE = "NAMEDPIPE";
		/// <summary>
		/// Takes one of the two values that follow, LOCAL or REMOTE.
		/// </summary>
		public const string PARAM_NAMED_PIPE_HOST_TYPE = "NAMEDPIPE_HOSTTYPE";
		public const string VALUE_NAMED_PIPE_HOST_TYPE_LOCAL = "LOCAL";
		public const string VALUE_NAMED_PIPE_HOST_TYPE_REMOTE = "REMOTE";
		public const string PARAM_NAMED_PIPE_NAME = "NAMEDPIPE_NAME";
		public const string PARAM_NAMED_PIPE_HOST_NAME = "NAMEDPIPE_HOSTNAME";
		/// <summary>
		/// HOST and PORT are separate keys from TCP_IP_HOST and TCP_IP_PORT, so a setting written
		/// under one pair is not found under the other.
		/// </summary>
		public const string PARAM_SCREEN_PRINTER_HOST = "HOST";
		public const string PARAM_SCREEN_PRINTER_PORT = "PORT";

		public const string VALUE_PORT_TYPE_COM_PORT = "COMPORT";
		public const string PARAM_COM_PORT_NAME = "COMPORT_NAME";
		/// <summary>
		/// Baud rates are kept as decimal strings, so code needing a number has to parse them, e.g.
		/// "9600" to 9600. The ten values double from 300 up to 38400, then continue with 57600 and
		/// 115200.
		/// </summary>
		public const string PARAM_COM_PORT_BAUD_RATE = "COMPORT_BAUDRATE";
		public const string VALUE_COM_PORT_BAUD_RATE_300 = "300";
		public const string VALUE_COM_PORT_BAUD_RATE_600 = "600";
		public const string VALUE_COM_PORT_BAUD_RATE_1200 = "1200";
		public const string VALUE_COM_PORT_BAUD_RATE_2400 = "2400";
		public const string VALUE_COM_PORT_BAUD_RATE_4800 = "4800";
		public const string VALUE_COM_PORT_BAUD_RATE_9600 = "9600";
		public const string VALUE_COM_PORT_BAUD_RATE_19200 = "19200";
		public const string VALUE_COM_PORT_BAUD_RATE_38400 = "38400";
		public const string VALUE_COM_PORT_BAUD_RATE_57600 = "57600";
		public const string VALUE_COM_PORT_BAUD_RATE_115200 = "115200";

		/// <summary>
		/// These three keys contain a space rather than an underscore, so stored settings must use
		/// the exact text with the space.
		/// </summary>
		public const string PARAM_JOURNAL_FOLDER = "JOURNAL FOLDER";
		public const string PARAM_COMMAND_FILE = "COMMAND FILE";
		public const string PARAM_ERROR_FILE = "ERROR FILE";
		public const string PARAM_IBFM = "IBFM";

		public const string PARAM_COM_PORT_DATA_BITS = "COMPORT_DATABITS";
		public const string VALUE_COM_PORT_DATA_BITS_7 = "7";
		public const string VALUE_COM_PORT_DATA_BITS_8 = "8";

		/// <summary>
		/// No value constants are defined for this key, unlike the parity key that follows, which
		/// takes ODD or EVEN.
		/// </summary>
		public const string PARAM_COM_PORT_PARITY_CHECK = "COMPORT_PARITY_CHECK";

		public const string PARAM_COM_PORT_PARITY = "COMPORT_PARITY";
		public const string VALUE_COM_PORT_PARITY_ODD = "ODD";
		public const string VALUE_COM_PORT_PARITY_EVEN = "EVEN";

		public const string PARAM_COM_PORT_HANDSHAKE = "COMPORT_HANDSHAKE";
		/// <summary>
		/// Handshake values contain a slash, e.g. XON/XOFF, and must be stored with it.
		/// </summary>
		public const string VALUE_COM_PORT_HANDSHAKE_XON_XOFF = "XON/XOFF";
		public const string VALUE_COM_PORT_HANDSHAKE_DTR_DSR = "DTR/DSR";

		public const string VALUE_PORT_TYPE_LPT_PORT = "LPTPORT";
		public const string PARAM_LPT_PORT_NAME = "LPTPORT_NAME";

		public const string VALUE_PORT_TYPE_USB = "USBPORT";
		public const string VALUE_PORT_TYPE_USB_TM = "USBPORT_TM";
		public const string PARAM_USB_ID = "USB_ID";

		public const string VALUE_PORT_TYPE_FILE = "FILE";
		public const string PARAM_FILE_PATH = "FILE_PATH";

		public const string VALUE_PORT_TYPE_BLUETOOTH = "BLUETOOTH";
		/// <summary>
		/// Unlike most keys, the stored text keeps the PARAM_ prefix. The setting is literally
		/// PARAM_DEVICE_HARDWARE_ADDRESS, and the same holds for
		/// PARAM_OVERRIDE_DRAWER_KICK_OUT_PARAMS.
		/// </summary>
		public const string PARAM_DEVICE_HARDWARE_ADDRESS = "PARAM_DEVICE_HARDWARE_ADDRESS";

		public const string VALUE_PORT_TYPE_TCP_IP = "TCP_IP";
		public const string PARAM_TCP_IP_HOST = "TCP_IP_HOST";
		public const string PARAM_TCP_IP_PORT = "TCP_IP_PORT";
		public const string PARAM_PRE_DOCUMENT_LINE_NUMBER = "PRE_DOCUMENT_LINE_NUMBER";
		public const string PARAM_POST_DOCUMENT_LINE_NUMBER = "POST_DOCUMENT_LINE_NUMBER";

		public const string PARAM_INDENT = "INDENT";
		/// <summary>
		/// Yes/no values are spelled YES and NO, not true/false.
		/// </summary>
		public const string VALUE_BOOL_TRUE = "YES";
		public const string VALUE_BOOL_FALSE = "NO";
		public const string PARAM_HAS_CUTTER = "HAS_CUTTER";
		public const string PARAM_IGNORE_OUTPUT = "IGNORE_OUTPUT";
		public const string PARAM_USE_DRAWER_KICK_OUT = "USE_DRAWER_KICK_OUT";
		public const string PARAM_OVERRIDE_DRAWER_KICK_OUT_PARAMS = "PARAM_OVERRIDE_DRAWER_KICK_OUT_PARAMS";

		public const string PARAM_DRAWER_KICK_OUT_CONNECTOR_PIN = "DRAWER_KICK_OUT_CONNECTOR_PIN";
		public const string PARAM_DRAWER_KICK_OUT_CONNECTOR_PULSE_START = "DRAWER_KICK_OUT_CONNECTOR_PULSE_START";
		public const string PARAM_DRAWER_KICK_OUT_CONNECTOR_PULSE_END = "DRAWER_KICK_OUT_CONNECTOR_PULSE_END";
		public const string PARAM_USE_DISPLAY = "USE_DISPLAY";
		public const string PARAM_DISPLAY_COM_PORT_NAME = "DISPLAY_COMPORT_NAME";
		public const string PARAM_DISPLAY_COM_PORT_BAUD_RATE = "DISPLAY_COMPORT_BAUDRATE";
		public const string PARAM_DISPLAY_COM_PORT_DATA_BITS = "DISPLAY_COMPORT_DATABITS";
		public const string PARAM_DISPLAY_COM_PORT_HANDSHAKE = "DISPLAY_COMPORT_HANDSHAKE";
		public const string PARAM_DISPLAY_COM_PORT_PARITY_CHECK = "DISPLAY_COMPORT_PARITY_CHECK";
		public const string PARAM_DISPLAY_COM_PORT_PARITY = "DISPLAY_COMPORT_PARITY";

		/// <summary>
		/// Column counts are strings too. The same "42" text appears in both column groups, and the
		/// second group lists its values out of numeric order (42, 48, 36, 33, 31, 32).
		/// </summary>
		public const string PARAM_TMU200_COLUMN_NUMBER = "TMU200_COLUMN_NUMBER";
		public const string VALUE_TMU200_COLUMN_NUMBER_40 = "40";
		public const string VALUE_TMU200_COLUMN_NUMBER_42 = "42";

		public const string PARAM_TMT88_COLUMN_NUMBER = "TMT88_COLUMN_NUMBER";
		public const string VALUE_TMT88_COLUMN_NUMBER_42 = "42";
		public const string VALUE_TMT88_COLUMN_NUMBER_48 = "48";
		public const string VALUE_TMT88_COLUMN_NUMBER_36 = "36";
		public const string VALUE_TMT88_COLUMN_NUMBER_33 = "33";
		public const string VALUE_TMT88_COLUMN_NUMBER_31 = "31";
		public const string VALUE_TMT88_COLUMN_NUMBER_32 = "32";

		/// <summary>
		/// No value constants accompany this column-count key.
		/// </summary>
		public const string PARAM_EGP_COLUMN_NUMBER = "EGP_COLUMN_NUMBER";

		public const string PARAM_LINE_FEED = "LINE_FEED";
		public const string VALUE_LINE_FEED_CR = "CR";
		public const string VALUE_LINE_FEED_CRLF = "CRLF";
		public const string VALUE_LINE_FEED_LF = "LF";
		public const string PARAM_CUT_COMMAND = "CUT_COMMAND";

		public const string PARAM_DELETE_ARTICLES_AFTER_DAILY_REPORT = "DELETE_ARTICLES_AFTER_DAILY_REPORT";
		/// <summary>
		/// Seven constant names in this and the following blocks resolve to the same key text
		/// FIRMWARE_VERSION, so one stored setting answers whichever group a caller reads. Their
		/// value sets overlap: 1.22, 1.50 and 2.00 each appear in four groups, while the other
		/// groups use different values.
		/// </summary>
		public const string PARAM_GALEB_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_GALEB_FIRMWARE_VERSION_1_22 = "1.22";
		public const string VALUE_GALEB_FIRMWARE_VERSION_1_50 = "1.50";
		public const string VALUE_GALEB_FIRMWARE_VERSION_2_00 = "2.00";

		public const string PARAM_DAVID_FX1300_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_DAVID_FX1300_FIRMWARE_VERSION_1_22 = "1.22";
		public const string VALUE_DAVID_FX1300_FIRMWARE_VERSION_1_50 = "1.50";
		public const string VALUE_DAVID_FX1300_FIRMWARE_VERSION_2_00 = "2.00";

		public const string PARAM_SEVEREC_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_SEVEREC_FIRMWARE_VERSION_1_22 = "1.22";
		public const string VALUE_SEVEREC_FIRMWARE_VERSION_1_50 = "1.50";
		public const string VALUE_SEVEREC_FIRMWARE_VERSION_2_00 = "2.00";

		public const string PARAM_EPSON_T260F_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_EPSON_T260F_FIRMWARE_VERSION_1_22 = "1.22";
		public const string VALUE_EPSON_T260F_FIRMWARE_VERSION_1_50 = "1.50";
		public const string VALUE_EPSON_T260F_FIRMWARE_VERSION_2_00 = "2.00";

		public const string PARAM_EINIS_FAVOURITE_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_EINIS_FAVOURITE_FIRMWARE_VERSION_KOLIBRI = "KOLIBRI";
		public const string VALUE_EINIS_FAVOURITE_FIRMWARE_VERSION_FAVOURITE = "FAVOURITE";

		public const string PARAM_INT_RASTER_FIRMWARE_VERSION = "FIRMWARE_VERSION";
		public const string VALUE_INT_RASTER_FIRMWARE_VERSION_DP_05 = "DP-05";
		public const string VALUE_INT_RASTER_FIRMWARE_VERSION_DP_25 = "DP-25";
		public const string VALUE_INT_RASTER_FIRMWARE_VERSION_DP_35 = "DP-35";
		public const string VALUE_INT_RASTER_FIRMWARE_VERSION_FP_600 = "FP-600";

		public const string VALUE_TELEFONIJA_TERMAL_FIRMWARE_VERSION_1 = "1";
		public const string PARAM_TELEFONIJA_TERMAL_FIRMWARE_VERSION = "FIRMWARE_VERSION";

		/// <summary>
		/// These keys are VERSION and THROW50ORLESS, not FIRMWARE_VERSION, so they do not collide
		/// with the firmware keys above.
		/// </summary>
		public const string PARAM_TREMOLFP05_THROW50ORLESS = "THROW50ORLESS";
		public const string PARAM_TREMOLFP05_VERSION = "VERSION";
		public const string VALUE_TREMOLFP05_VERSION_1 = "1";
		public const string VALUE_TREMOLFP05_VERSION_2 = "2";


		/// <summary>
		/// Code pages are plain labels such as PC850 or WPC1252, not numeric ids, and nothing here
		/// maps them to an encoding.
		/// </summary>
		public const string PARAM_CODE_PAGE = "CODE_PAGE";
		public const string VALUE_CODE_PAGE_ASCII = "ASCII";
		public const string VALUE_CODE_PAGE_PC437 = "PC437";
		public const string VALUE_CODE_PAGE_PC850 = "PC850";
		public const string VALUE_CODE_PAGE_PC860 = "PC860";
		public const string VALUE_CODE_PAGE_PC863 = "PC863";
		public const string VALUE_CODE_PAGE_PC865 = "PC865";
		public const string VALUE_CODE_PAGE_WPC1252 = "WPC1252";
		public const string VALUE_CODE_PAGE_WPC1251 = "WPC1251";
		public const string VALUE_CODE_PAGE_PC862 = "PC862";
		public const string VALUE_CODE_PAGE_PC852 = "PC852";
		public const string VALUE_CODE_PAGE_PC858 = "PC858";
		public const string VALUE_CODE_PAGE_WIN1256 = "WIN1256";
		public const string PARAM_ALWAYS_RECREATE_FILE = "ALWAYS_RECREATE_FILE";
		public const string PARAM_LICENCE_KEY = "LICENCE_KEY";

		/// <summary>
		/// These three are driver names, not setting keys or values like the rest of the class.
		/// </summary>
		public const string EPSON_TMT88_COMPATIBLE_DRIVER_NAME = "EpsonTMT88CompatibleDriver";
		public const string SUNMI_COMPATIBLE_DRIVER_NAME = "SunmiCompatibleDriver";
		public const string HCP_DRIVER_NAME = "HCPUniDriver";

		
		/// <summary>
		/// PROTOCOL_VERSION is another distinct key, taking BEST, INTEGRA or FLEXI.
		/// </summary>
		public const string PARAM_HCP_PROTOCOL_VERSION = "PROTOCOL_VERSION";
		public const string VALUE_HCP_PROTOCOL_VERSION_BEST = "BEST";
		public const string VALUE_HCP_PROTOCOL_VERSION_INTEGRA = "INTEGRA";
		public const string VALUE_HCP_PROTOCOL_VERSION_FLEXI = "FLEXI";

		/// <summary>
		/// Track width, font size, margin and logo keys have no value constants, so their units and
		/// ranges are not fixed here.
		/// </summary>
		public const string PARAM_WINDOWS_PRINTER_NAME = "WINDOWS_PRINTER_NAME";
		public const string PARAM_WINDOWS_PRINTER_TRACK_WIDTH = "WINDOWS_PRINTER_TRACK_WIDTH";
		public const string PARAM_WINDOWS_PRINTER_FONT_SIZE = "WINDOWS_PRINTER_FONT_SIZE";
		public const string PARAM_WINDOWS_PRINTER_LEFT_MARGIN = "WINDOWS_PRINTER_LEFT_MARGIN";
		public const string PARAM_WINDOWS_PRINTER_LOGO_1 = "WINDOWS_PRINTER_LOGO_1";
		public const string PARAM_WINDOWS_PRINTER_LOGO_2 = "WINDOWS_PRINTER_LOGO_2";

		public const string PARAM_TRINGFP1_PRINTER_IN_FOLDER = "TRING_IN_FOLDER";
		public const string PARAM_TRINGFP1_PRINTER_OUT_FOLDER = "TRING_OUT_FOLDER";

		// Electronic signature parameters
		public const string PARAM_ENABLE_ELECTRONIC_SIGNATURE_DEVICE = "ENABLE_ELECTRONIC_SIGNATURE_DEVICE";
		public const string PARAM_ELECTRONIC_SIGNATURE_DEVICE_ID = "ELECTRONIC_SIGNATURE_DEVICE_ID";
		public const string PARAM_ELECTRONIC_SIGNATURE_DEVICE_IP = "ELECTRONIC_SIGNATURE_DEVICE_IP";
		public const string PARAM_ELECTRONIC_SIGNATURE_DEVICE_PORT = "ELECTRONIC_SIGNATURE_DEVICE_PORT";
		public const string PARAM_ELECTRONIC_SIGNATURE_CONTENT_OUTPUT_FOLDER = "ELECTRONIC_SIGNATURE_CONTENT_OUTPUT_FOLDER";
		public const string PARAM_ELECTRONIC_SIGNATURE_SIGNATURE_OUTPUT_FOLDER = "ELECTRONIC_SIGNATURE_SIGNATURE_OUTPUT_FOLDER";
		public const string PARAM_ELECTRONIC_SIGNATURE_EMPTY_LINES_BEFORE_SIGNATURE = "ELECTRONIC_SIGNATURE_EMPTY_LINES_BEFORE_SIGNATURE";
		public const string PARAM_ELECTRONIC_SIGNATURE_TEXT_BEFORE_SIGNATURE = "ELECTRONIC_SIGNATURE_TEXT_BEFORE_SIGNATURE";


	}
}
