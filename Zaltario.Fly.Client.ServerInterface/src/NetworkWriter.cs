/*
 * Mirrors NetworkReader by writing primitives through a BinaryWriter. Strings, byte arrays,
 * objects and lists get a presence boolean first so the reader can return null for them.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface
{
	public class NetworkWriter : IDisposable
	{
		Stream Stream {	get; set; }

		BinaryWriter Writer { get; set; }

		public NetworkWriter (Stream stream)
		{
			Stream = stream;
			Writer = new BinaryWriter (Stream);
		}

		internal void Write (long obj)
		{
			Writer.Write (obj);
		}

		internal void Write (int obj)
		{
			Writer.Write (obj);
		}

		internal void Write (short obj)
		{
			Writer.Write (obj);
		}

		void Write (char obj)
		{
			Writer.Write (obj);
		}

		internal void WriteString (string obj)
		{
			if (obj == null) {
				Writer.Write (false);
				return;
			}

			Writer.Write (true);
			Writer.Write (obj);
		}

		internal void Write (double obj)
		{
			Writer.Write (obj);
		}

		internal void Write (bool obj)
		{
			Writer.Write (obj);
		}

		internal void Write (byte[] obj)
		{
			if (obj == null) {
				Writer.Write (false);
				return;
			}

			Writer.Write (true);
			// The length goes out as a 4-byte int before the raw bytes, which is what
			// ReadByteArray's ReadInt expects.
			Writer.Write (obj.Length);
			Writer.Write (obj);
		}

		internal void Write (DateTime obj)
		{
			// Only the ticks travel, so DateTimeKind is lost and ReadDateTime rebuilds an
			// Unspecified value.
			var ticks = obj.Ticks;
			Write (ticks);
		}

		internal void Write<T> (T obj) where T : ITcpSerializable
		{
			Write (obj != null);
			if (obj != null)
				obj.Serialize(this);
		}

		internal void Write<T> (List<T> list) where T : ITcpSerializable
		{
			Write (list != null);
			if (list != null) {
				Write (list.Count);
				foreach (var obj in list) {
					// Each element gets its own presence flag through Write<T>, so a list of 3
					// writes a flag, the count 3, then 3 flagged objects.
					Write (obj);
				}
			}
		}

		#region IDisposable implementation

		public void Dispose ()
		{
		}

		#endregion
	}
}
