// Stand-in for the Android framework (Mono.Android's Java.Util): UUID, as Bluetooth service records name it.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed class UUID : Java.Lang.Object
	{
		readonly Guid value;

		UUID (Guid value)
		{
			this.value = value;
		}

		/// <summary>The UUID written as "00001101-0000-1000-8000-00805f9b34fb".</summary>
		public static UUID FromString (string name) => new UUID (Guid.ParseExact (name, "D"));

		public override bool Equals (object obj) => obj is UUID other && other.value == value;
		public override int GetHashCode () => value.GetHashCode ();
		public override string ToString () => value.ToString ("D");
	}
}
