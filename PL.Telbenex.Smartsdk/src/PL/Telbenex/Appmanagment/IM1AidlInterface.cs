#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Appmanagment {
	/// <summary>
	/// The AIDL interface of the Mifare Classic (M1) card service; M1AidlInterfaceStub is its service side.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/appmanagment/IM1AidlInterface", DoNotGenerateAcw=true)]
	public interface IM1AidlInterface : global::Android.OS.IInterface {

		int Authority (global::PL.Telbenex.Appmanagment.AuthEntity? p0);

		void Close ();

		bool Detect (long p0);

		void Open ();

		int ReadBlock (int p0, byte[]? p1);

		int ReadBlockValue (int p0, int[]? p1);

		string? ReadUid ();

		int WriteBlock (int p0, byte[]? p1);

		int WriteBlockValue (int p0, int p1);

	}
}
