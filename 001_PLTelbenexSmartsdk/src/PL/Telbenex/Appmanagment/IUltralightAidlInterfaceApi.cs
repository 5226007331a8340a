#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Appmanagment {
	/// <summary>
	/// The AIDL interface of the Mifare Ultralight card service; its $Default and $Stub stand in
	/// IUltralightAidlInterface.cs.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/appmanagment/IUltralightAidlInterface", DoNotGenerateAcw=true)]
	public interface IUltralightAidlInterface : global::Android.OS.IInterface {

		int Authority (byte[] key);

		void Close ();

		bool Detect (long timeoutMillis);

		byte[] ExchangeCmd (byte[] command);

		void Open ();

		byte[] ReadBlock (sbyte block);

		int WriteBlock (sbyte block, byte[] data);

	}
}
