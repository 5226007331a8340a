// Stand-in for the Android framework (Android.Net): the network state, read from this machine's interfaces.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using Android.Runtime;

namespace Android.Net
{
	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
		Ethernet = 9,
	}

	public enum WifiMode
	{
		Full = 1,
	}

	[Register ("android/net/NetworkInfo", DoNotGenerateAcw = true)]
	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo (ConnectivityType type, string typeName, bool isConnected)
		{
			Type = type;
			TypeName = typeName;
			IsConnected = isConnected;
		}

		public ConnectivityType Type { get; }
		public string TypeName { get; }
		public bool IsConnected { get; }
	}

	[Register ("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public class ConnectivityManager : Java.Lang.Object
	{
		/// <summary>One entry per network interface of this machine (loopback left out): wireless ones as
		/// Wi-Fi, the others as Ethernet.</summary>
		public NetworkInfo [] GetAllNetworkInfo ()
		{
			return NetworkInterface.GetAllNetworkInterfaces ()
				.Where (nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				.Select (nic => nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211
					? new NetworkInfo (ConnectivityType.Wifi, "WIFI", nic.OperationalStatus == OperationalStatus.Up)
					: new NetworkInfo (ConnectivityType.Ethernet, "ETHERNET", nic.OperationalStatus == OperationalStatus.Up))
				.ToArray ();
		}
	}

	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public sealed class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri (string text)
		{
			this.text = text;
		}

		public static Uri FromFile (Java.IO.File file) => new Uri ("file://" + file.AbsolutePath);
		public static Uri Parse (string uriString) => new Uri (uriString);
		public override string ToString () => text;
	}
}

namespace Android.Net.Wifi
{
	/// <summary>Wi-Fi locks are held and released; the radio is this machine's network.</summary>
	[Register ("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
	public class WifiManager : Java.Lang.Object
	{
		public WifiLock CreateWifiLock (WifiMode lockType, string tag) => new WifiLock ();

		[Register ("android/net/wifi/WifiManager$WifiLock", DoNotGenerateAcw = true)]
		public sealed class WifiLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }
			public void Acquire () => IsHeld = true;
			/// <summary>
			/// Release ends the hold at once, unlike Android's locks, which count references by
			/// default, so two acquires there need two releases.
			/// </summary>
			public void Release () => IsHeld = false;
		}
	}
}
