/*
 * Reads the binary wire format that NetworkWriter produces, through a BinaryReader over the given
 * stream. Strings, byte arrays, nested objects and lists each start with a presence boolean, and
 * false yields null or default. Because the stream carries no field names, each type's Deserialize
 * must read its fields in exactly the order its Serialize wrote them.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface
{
	public class NetworkReader : IDisposable
	{
		Stream _Stream;
		BinaryReader _Reader;

		public NetworkReader (Stream stream)
		{
			_Stream = stream;
			_Reader = new BinaryReader (stream);
		}

		internal long ReadLong ()
		{
			return _Reader.ReadInt64 ();
		}

		internal int ReadInt ()
		{
			return _Reader.ReadInt32 ();
		}

		internal short ReadShort ()
		{
			return _Reader.ReadInt16 ();
		}

		internal char ReadChar ()
		{
			return _Reader.ReadChar ();
		}

		internal string ReadString ()
		{
			// The presence flag comes first, and true is followed by BinaryReader's
			// length-prefixed string.
			if (_Reader.ReadBoolean ())
				return _Reader.ReadString ();
			return null;
		}

		internal double ReadDouble ()
		{
			return _Reader.ReadDouble ();
		}

		internal bool ReadBoolean ()
		{
			return _Reader.ReadBoolean ();
		}

		internal byte ReadByte ()
		{
			return _Reader.ReadByte ();
		}

		internal byte[] ReadByteArray ()
		{
			if (!ReadBoolean ())
				return null;
			
			int l = ReadInt ();

			// The remaining-bytes check runs only on seekable streams: a length of 100 with 40
			// bytes left throws, while a non-seekable stream skips the check.
			if (l < 0 || (_Stream.CanSeek && l > _Stream.Length - _Stream.Position))
				throw new InvalidDataException ("Invalid byte array length.");

			return _Reader.ReadBytes (l);
		}

		internal DateTime ReadDateTime ()
		{
			return new DateTime (ReadLong ());
		}

		internal T ReadObject<T> ()
			where T : ITcpSerializable
		{
			if (!ReadBoolean ())
				return default(T);
			
			// T needs a public parameterless constructor.
			var obj = (T)Activator.CreateInstance (typeof(T));
			obj.Deserialize (this);
			return obj;
		}

		internal List<T> ReadList<T> () where T : ITcpSerializable
		{
			if (!ReadBoolean ())
				return null;
			
			var Count = ReadInt ();

			var res = new List<T> ();
			for (int i = 0; i < Count; i++) {
				var serializable = ReadObject<T> ();

				res.Add (serializable);
			}

			return res;
		}

		#region IDisposable implementation
		/// <summary>
		/// Dispose does nothing, so the caller still owns the stream.
		/// </summary>
		public void Dispose ()
		{
		}
		#endregion
	}
}
