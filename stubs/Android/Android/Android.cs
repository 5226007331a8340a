// Stand-in for the Android framework (namespace Android): Manifest.Permission and the framework's own
// resources (android.R) that the project names, with their Android values.
using System.Collections.Generic;

namespace Android
{
	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
			public const string Internet = "android.permission.INTERNET";
			public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
			public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";
			public const string Vibrate = "android.permission.VIBRATE";
			public const string Bluetooth = "android.permission.BLUETOOTH";
			public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
			public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
			public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
			public const string WakeLock = "android.permission.WAKE_LOCK";
			public const string DisableKeyguard = "android.permission.DISABLE_KEYGUARD";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}

	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Edit = 0x01020003;
			public const int List = 0x0102000a;
			public const int Message = 0x0102000b;
			public const int Tabcontent = 0x01020011;
			public const int Tabs = 0x01020013;
			public const int Text1 = 0x01020014;
			public const int Title = 0x01020016;
			public const int Button1 = 0x01020019;
			public const int Button2 = 0x0102001a;
			public const int Button3 = 0x0102001b;
			public const int Home = 0x0102002c;
		}

		/// <summary>
		/// Here these ids give English text whatever the locale, whereas Android gives the text in
		/// the device's language.
		/// </summary>
		public sealed class String
		{
			public const int Cancel = 0x01040000;
			public const int No = 0x01040009;
			public const int Ok = 0x0104000a;
			public const int Yes = 0x01040013;

			/// <summary>The framework's English texts of these strings.</summary>
			internal static readonly Dictionary<int, string> Texts = new Dictionary<int, string> {
				{ Cancel, "Cancel" }, { No, "No" }, { Ok, "OK" }, { Yes, "Yes" },
			};
		}
	}
}
